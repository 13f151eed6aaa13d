/*
 * Spins an obstacle and drives it left through its rigidbody, awarding 50 for a near miss. Update
 * runs its movement every frame with no other condition: it adds 5 degrees of rotation and sets an
 * x velocity of -8. A box of ±0.8 in x and ±0.7 in y arms the flags, and a later exit above or
 * below the box pays once.
 */
using UnityEngine;
						
public class Enemy8 : MonoBehaviour {
	float rotates;
	bool untouched;
	bool enteredZone;
	bool canAward;
	
	void Start () {
		rotates = 0;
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
		// Rotation grows by 5 per frame, so spin speed depends on the frame rate. rotates is never
		// wrapped and keeps growing.
		rotates += 5;
		transform.eulerAngles = new Vector3(0, 0, rotates);
		// Velocity is reassigned every frame, which replaces whatever the physics step produced
		// since the last frame.
		rigidbody.velocity = new Vector3(-8, 0, 0);
		
		if (transform.localPosition.x < -2){
			untouched = true;
			enteredZone = false;
			canAward = true;
			transform.Recycle();
			
		}
		if (Player.PlayerPosition.x - transform.localPosition.x > -0.8f){
			if (Player.PlayerPosition.x - transform.localPosition.x < 0.8f){
				if (Player.PlayerPosition.y - transform.localPosition.y > -0.7f){
					if (Player.PlayerPosition.y - transform.localPosition.y < 0.7f){
						enteredZone = true;
						canAward = true;
					}
				}
			}
		}
		
		if (Player.PlayerPosition.y - transform.localPosition.y > 0.7f ||
		    Player.PlayerPosition.y - transform.localPosition.y < -0.7f){
			if(untouched && enteredZone && canAward) {
				Score.score += 50;
				GameObject.Find ("50").transform.localPosition = new Vector3(Player.PlayerPosition.x -0.4f, 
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
