/*
 * Awards 30 for a near miss around a box-shaped zone. While Blood.bleed is positive, the object
 * moves left each frame. The player being inside the box, dx between -0.7 and 0.6 and dy between
 * -0.8 and 1.8, arms the flags. Leaving it above or below then pays once, unless OnTriggerEnter
 * has recorded a touch.
 */
using UnityEngine;
						
public class Enemy6 : MonoBehaviour {
	bool untouched;
	bool enteredZone;
	bool canAward;

	void Start () {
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
			
			if (Player.PlayerPosition.x - transform.localPosition.x > -0.7f){
				if (Player.PlayerPosition.x - transform.localPosition.x < 0.6f){
					if (Player.PlayerPosition.y - transform.localPosition.y > -0.8f){
						if (Player.PlayerPosition.y - transform.localPosition.y < 1.8f){
							enteredZone = true;
							canAward = true;
						}
					}
				}
			}
			
			// Only a vertical exit triggers the award. For example, dy 2.0 pays, while leaving
			// sideways at dy 0.5 does not.
			if (Player.PlayerPosition.y - transform.localPosition.y > 1.8f ||
			    Player.PlayerPosition.y - transform.localPosition.y < -0.8f){
				if(untouched && enteredZone && canAward) {
					Score.score += 30;
					GameObject.Find ("30").transform.localPosition = new Vector3(Player.PlayerPosition.x -0.4f, 
					                                                         Player.PlayerPosition.y, -0.6f);
					canAward = false;
					Sound.Instance.NearMiss();
					Sound.Instance.NearMissSound();
					if (Player.nearmisscount < PlayerPrefs.GetInt("NearMiss")) {
						Player.nearmisscount++;
						PlayerPrefs.SetInt("Target2", Player.nearmisscount);
					}
				}
			}
		}
	}
}
