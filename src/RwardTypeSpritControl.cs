using UnityEngine;

public class RwardTypeSpritControl : MonoBehaviour {
	public static RwardTypeSpritControl s_rwardTypeSpriiteControl;
	// One sprite per reward type, assigned in the scene.
	public Sprite[] TypeSprites;

	void Awake()
	{
		s_rwardTypeSpriiteControl = this;
	}
}
