/*
 * Fills a reward tip with per-slot amounts and type icons, and hides its own object on start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChestsRewardTipInfo : MonoBehaviour {
    /// <summary>
    /// 奖励图片
    /// </summary>
    public Image[] rewardImage;//奖励图片
    public Sprite[] RewardTypeSprites;//奖励种类对应图片
    public Text[] rewardNumText;//奖励文字显示

    public string[] rewardTypeStr;//奖励名
    public string[] rewardNumStr;//奖励数量

	// Use this for initialization
    void Start() {
		gameObject.SetActive(false);
    }

    public void setInfo() {

        // The loop count comes from rewardNumStr, so rewardNumText, rewardImage and rewardTypeStr
        // need at least as many entries.
        for (int i = 0; i < rewardNumStr.Length; i++) {
            rewardNumText[i].text = rewardNumStr[i];
            // Each type string is parsed as an index into the shared sprite table; a non-numeric
            // entry makes int.Parse throw.
            rewardImage[i].sprite= RwardTypeSpritControl.s_rwardTypeSpritControl.TypeSprites[int.Parse(rewardTypeStr[i])];
        }
        
    }
}
