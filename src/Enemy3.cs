using UnityEngine;
						
/// <summary>
/// Near-miss state: check1 clears on touching the player, check2 arms when the player enters the
/// zone, check3 allows one award per arming.
/// </summary>
public class Enemy3 : MonoBehaviour {
	bool check1;
	bool check2;
	bool check3;

	void Start(){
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
						
			// Flags are reset before Recycle so a reused instance starts unarmed and untouched.
			if (transform.localPosition.x < -4){
				check1 = true;
				check2 = false;
				check3 = true;
				transform.Recycle();		
			}
		
			if (Player.PlayerPosition.x - transform.localPosition.x > -1.87f){
				if (Player.PlayerPosition.x - transform.localPosition.x < 2.43f){
					if (Player.PlayerPosition.y - transform.localPosition.y < 2){
						check2 = true;
						check3 = true;
					}
				}
			}
		
			if(check1 && check2 && check3){
				// Player must climb more than 2 above the obstacle after entering the zone; the
				// award then disarms via check3.
				if (Player.PlayerPosition.y - transform.localPosition.y > 2){
					Score.score += 20;

					GameObject.Find ("20").transform.localPosition = new Vector3(Player.PlayerPosition.x-0.4f, Player.PlayerPosition.y, -0.6f);
					check3 = false;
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
