/*
 * Moves an obstacle left while bobbing it between heights 2 and 4, and awards 40 for a near miss.
 * While Blood.bleed is positive, Update steps it left and moves it 1 unit per second down or up
 * according to movingDown. It then arms the flags when the player is inside a box around it, and a
 * later exit above or below that box pays once if no touch was recorded.
 */
using UnityEngine;
						
public class Enemy7 : MonoBehaviour {
	bool movingDown;
	bool untouched;
	bool enteredZone;
	bool canAward;
	
	void Start () {
		movingDown = true;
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
			if(movingDown){
				transform.Translate (Vector3.down * 1 * Time.deltaTime);
			}
			
			if (!movingDown){
				transform.Translate (Vector3.up  * 1 * Time.deltaTime);
			}
			
			// The bounds are tested after the move, so the object can pass slightly beyond 2 or 4
			// in one frame before it turns back. The object starts out moving down.
			if (transform.localPosition.y >= 4){
				movingDown = true;
			}
			
			if (transform.localPosition.y <= 2){
				movingDown = false;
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
			
			if (Player.PlayerPosition.y - transform.localPosition.y > 1.8f ||
			    Player.PlayerPosition.y - transform.localPosition.y < -0.8f){
				if(untouched && enteredZone && canAward) {
					Score.score += 40;
					GameObject.Find ("40").transform.localPosition = new Vector3(Player.PlayerPosition.x -0.4f, 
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
