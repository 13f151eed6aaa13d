/*
 * Awards 10 for a near miss when the player clears this obstacle from above. While Blood.bleed is
 * positive, Update moves the object left and arms the flags while the player is inside a box
 * around it. It then pays once when the player rises more than 1.8 above it. OnTriggerEnter marks
 * a touch, which blocks the award until the flags are reset.
 */
using UnityEngine;
						
public class Enemy4 : MonoBehaviour {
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
		
			if (Player.PlayerPosition.x - transform.localPosition.x > -1.35f){
				if (Player.PlayerPosition.x - transform.localPosition.x < 0.7f){
					if (Player.PlayerPosition.y - transform.localPosition.y < 1.85f){
						enteredZone = true;
						canAward = true;
					}
				}
			}
		
			if (Player.PlayerPosition.y - transform.localPosition.y > 1.8f &&
			    untouched && enteredZone && canAward) {
					Score.score += 10;
					GameObject.Find ("10").transform.localPosition = new Vector3(Player.PlayerPosition.x -0.4f, 
					                                                         Player.PlayerPosition.y, 
					                                                         -0.6f);
					canAward = false;
					Sound.Instance.NearMiss();
					Sound.Instance.NearMissSound();

					// The stored count only grows while it is below the "NearMiss" value, so it
					// stops at that cap, and is then saved under "Target2".
					if (Player.nearmisscount < PlayerPrefs.GetInt("NearMiss")) {
						Player.nearmisscount++;
						PlayerPrefs.SetInt("Target2", Player.nearmisscount);
					}
				}
		}
	}
}
