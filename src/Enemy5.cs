using UnityEngine;
						
/// <summary>
/// Flag roles differ here: check2 clears on touch, check1 and check3 arm inside a circular zone.
/// </summary>
public class Enemy5 : MonoBehaviour {
	bool check1;
	bool check2;
	bool check3;
	
	void Start () {
		check1 = false;
		check2 = true;
		check3 = false;
	}
	void OnTriggerEnter(Collider collision) {
		if(collision.gameObject.tag == "Player"){
			check2 = false;		
		}
	}

	void Update () {

		if (Blood.bleed > 0) {
			transform.Translate (Vector3.left * (3 + EnemyTurnUp.speed) * Time.deltaTime);
						
			if (transform.localPosition.x < -2){
				check1 = false;
				check2 = true;
				check3 = false;

				transform.Recycle();		
			}
		
			// Squared distance below 8 arms the award, a radius of about 2.83; e.g. dx 2, dy 2
			// gives 8, which is outside.
			if (Mathf.Pow((Player.PlayerPosition.x - transform.localPosition.x), 2) + 
			    Mathf.Pow((Player.PlayerPosition.y - transform.localPosition.y), 2) < 8){
						check1 = true;
						check3 = true;
			}
		
			if(check2 && check1 && check3){  
				// Leaving the circle in any direction counts, unlike the height-only exit of the
				// other obstacles.
				if (Mathf.Pow((Player.PlayerPosition.x - transform.localPosition.x), 2) + 
				    Mathf.Pow((Player.PlayerPosition.y - transform.localPosition.y), 2) > 8) {
					Score.score += 20;
					GameObject.Find ("20").transform.localPosition = new Vector3(Player.PlayerPosition.x -0.4f, 
					                                                         Player.PlayerPosition.y - 0.4f, -0.6f);
					check3 = false;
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
