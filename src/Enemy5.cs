/*
 * Awards 20 for a near miss when the player passes through a circle around this obstacle and
 * leaves it without touching it. While Blood.bleed is positive, the object moves left each frame.
 * Being inside the circle arms enteredZone and canAward, and a later frame outside the circle pays
 * out once.
 */
using UnityEngine;
						
/// <summary>
/// The zone here is a circle: untouched clears on touch, enteredZone and canAward arm inside it.
/// </summary>
public class Enemy5 : MonoBehaviour {
	bool enteredZone;
	bool untouched;
	bool canAward;
	
	void Start () {
		enteredZone = false;
		untouched = true;
		canAward = false;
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
				enteredZone = false;
				untouched = true;
				canAward = false;

				transform.Recycle();		
			}
		
			// A squared distance under 8 means a radius of about 2.83. For example, dx 2 and dy 1
			// give 5 and arm the zone. A value of exactly 8 neither arms nor awards.
			if (Mathf.Pow((Player.PlayerPosition.x - transform.localPosition.x), 2) + 
			    Mathf.Pow((Player.PlayerPosition.y - transform.localPosition.y), 2) < 8){
						enteredZone = true;
						canAward = true;
			}
		
			if(untouched && enteredZone && canAward){  
				// Leaving in any direction counts, including when the obstacle simply moves past
				// the player.
				if (Mathf.Pow((Player.PlayerPosition.x - transform.localPosition.x), 2) + 
				    Mathf.Pow((Player.PlayerPosition.y - transform.localPosition.y), 2) > 8) {
					Score.score += 20;
					GameObject.Find ("20").transform.localPosition = new Vector3(Player.PlayerPosition.x -0.4f, 
					                                                         Player.PlayerPosition.y - 0.4f, -0.6f);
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
