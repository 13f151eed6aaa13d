/*
 * Plays the "Enemy9" sprite animation and awards 30 for a near miss over this obstacle. While
 * Blood.bleed is positive, Update moves it left. The player being within 0.7 horizontally and less
 * than 1.1 above it arms the flags, and rising more than 1.1 above it then pays once, unless
 * OnTriggerEnter recorded a touch.
 */
using UnityEngine;
						
public class Enemy9 : MonoBehaviour {
	tk2dSpriteAnimator anim;
	bool untouched;
	bool enteredZone;
	bool canAward;
	
	void Start () {
		anim = GetComponent<tk2dSpriteAnimator>();
		anim.Play("Enemy9");
		untouched = true;
		enteredZone = false;
		canAward = true;
	}

	void OnTriggerEnter(Collider collision) {
		if(collision.gameObject.tag == "Player"){
			untouched = false;		
		}
	}
	
	void Update () {

		if (Blood.bleed > 0) {
			transform.Translate (Vector3.left * (3 + EnemyTurnUp.speed) * Time.deltaTime);
			
			if (transform.localPosition.x < -2){
				untouched = true;
				enteredZone = false;
				canAward = true;
				transform.Recycle();		
			}
			
			// There is no lower bound on height, so a player anywhere below the obstacle within
			// the horizontal range also arms it.
			if (Player.PlayerPosition.x - transform.localPosition.x > -0.7f){
				if (Player.PlayerPosition.x - transform.localPosition.x < 0.7f){
					if (Player.PlayerPosition.y - transform.localPosition.y < 1.1){
						enteredZone = true;
						canAward = true;
					}
				}
			}
			
			if(untouched && enteredZone && canAward){
				if (Player.PlayerPosition.y - transform.localPosition.y > 1.1){
					Score.score += 30;
					GameObject.Find ("30").transform.localPosition = new Vector3(Player.PlayerPosition.x -0.4f, 
					                                                         Player.PlayerPosition.y, -0.6f);
					canAward = false;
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
