using UnityEngine;
						
/// <summary>
/// Ground obstacle of the opening wave, the tutorial and MyStep1: it scrolls and is recycled off screen. No near-miss award.
/// </summary>
public class Enemy1 : MonoBehaviour {

	void Update () {

		if (Blood.bleed > 0) {
			transform.Translate (Vector3.left * (3 + EnemyTurnUp.speed) * Time.deltaTime);
			
			if (transform.localPosition.x < -2){
				transform.Recycle();
			}
		}
	}
}
