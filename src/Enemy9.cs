using UnityEngine;
						
/// <summary>
/// Animated obstacle; the clip named "Enemy9" starts once in Start.
/// </summary>
public class Enemy9 : MonoBehaviour {
	tk2dSpriteAnimator anim;
	bool check1;
	bool check2;
	bool check3;
	
	void Start () {
		anim = GetComponent<tk2dSpriteAnimator>();
		anim.Play("Enemy9");
		check1 = true;
		check2 = false;
		check3 = true;
	}

	void OnTriggerEnter(Collider collision) {
		if(collision.gameObject.tag == "Player"){
			check1 = false;		
		}
	}
	
	void Update () {

		if (Blood.bleed > 0) {
			transform.Translate (Vector3.left * (3 + EnemyTurnUp.speed) * Time.deltaTime);
			
			if (transform.localPosition.x < -2){
				check1 = true;
				check2 = false;
				check3 = true;
				transform.Recycle();		
			}
			
			if (Player.PlayerPosition.x - transform.localPosition.x > -0.7f){
				if (Player.PlayerPosition.x - transform.localPosition.x < 0.7f){
					if (Player.PlayerPosition.y - transform.localPosition.y < 1.1){
						check2 = true;
						check3 = true;
					}
				}
			}
			
			if(check1 && check2 && check3){
				// Scores 30 when the player rises more than 1.1 above it after entering the zone.
				if (Player.PlayerPosition.y - transform.localPosition.y > 1.1){
					Score.score += 30;
					GameObject.Find ("30").transform.localPosition = new Vector3(Player.PlayerPosition.x -0.4f, 
					                                                         Player.PlayerPosition.y, -0.6f);
					check3 = false;
					Sound.Instance.NearMissSound();
					Sound.Instance.NearMiss();
					if (Player.nearmisscount < PlayerPrefs.GetInt("NearMiss")) {
						Player.nearmisscount++;
						PlayerPrefs.SetInt("Target2", Player.nearmisscount);
					}
				}
			}
		}
	}
}
