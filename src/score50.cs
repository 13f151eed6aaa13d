/*
 * Scrolls left at 3 + EnemyTurnUp.speed units per second while Blood.bleed is positive.
 */
using UnityEngine;

public class score50 : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		if(Blood.bleed > 0)
			transform.Translate(Vector3.left * (3 + EnemyTurnUp.speed) * Time.deltaTime);
	}
}
