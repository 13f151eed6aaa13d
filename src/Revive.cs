using UnityEngine;
public class Revive : MonoBehaviour {
	public tk2dSprite font;
	// Use this for initialization
	void Start () {
	
	}
	void OnEnable(){
		// Any value of "pay" other than 0 or 1 leaves the sprite unchanged.
		if(PlayerPrefs.GetInt("pay") == 0){
			font.SetSprite("qin");
		}
		if(PlayerPrefs.GetInt("pay") == 1){
			font.SetSprite("xuxu");
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
