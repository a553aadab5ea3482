using UnityEngine;

public class RwardTypeSpritControl : MonoBehaviour {
	public static RwardTypeSpritControl s_rwardTypeSpritControl;
	// One sprite per reward type, assigned in the scene.
	public Sprite[] TypeSprites;

	void Awake()
	{
		s_rwardTypeSpritControl = this;
	}
}
