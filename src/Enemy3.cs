using UnityEngine;
						
/// <summary>
/// Near-miss state: untouched clears on touching the player, enteredZone arms when the player
/// enters the zone, canAward allows one award per arming.
/// </summary>
public class Enemy3 : MonoBehaviour {
	bool untouched;
	bool enteredZone;
	bool canAward;

	void Start(){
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
						
			// Flags are reset before Recycle so a reused instance starts unarmed and untouched.
			if (transform.localPosition.x < -4){
				untouched = true;
				enteredZone = false;
				canAward = true;
				transform.Recycle();		
			}
		
			if (Player.PlayerPosition.x - transform.localPosition.x > -1.87f){
				if (Player.PlayerPosition.x - transform.localPosition.x < 2.43f){
					if (Player.PlayerPosition.y - transform.localPosition.y < 2){
						enteredZone = true;
						canAward = true;
					}
				}
			}
		
			if(untouched && enteredZone && canAward){
				// Player must climb more than 2 above the obstacle after entering the zone; the
				// award then disarms via canAward.
				if (Player.PlayerPosition.y - transform.localPosition.y > 2){
					Score.score += 20;

					GameObject.Find ("20").transform.localPosition = new Vector3(Player.PlayerPosition.x-0.4f, Player.PlayerPosition.y, -0.6f);
					canAward = false;
					Sound.Instance.NearMissSound();
					Sound.Instance.NearMiss();

					// The stored count only grows while below the "NearMiss" value, so it caps
					// there.
					if (Player.nearmisscount < PlayerPrefs.GetInt("NearMiss")) {
						Player.nearmisscount++;
						PlayerPrefs.SetInt("Target2", Player.nearmisscount);
					}
				}
			}

		}
	}
}
