using UnityEngine;
						
/// <summary>
/// Electric obstacle (tagged Enemy2) high over the track: it scrolls and is recycled off screen. No near-miss award.
/// </summary>
public class Enemy2 : MonoBehaviour {

	void Update () {

		if (Blood.bleed > 0) {
			transform.Translate (Vector3.left * (3 + EnemyTurnUp.speed) * Time.deltaTime);
			
			if (transform.localPosition.x < -2){
				transform.Recycle();
			}
		}
	}
}
