using UnityEngine;

public class backSpeed : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Blood.bleed > 0)
        {
        // Moves left at a fixed 2.8 units per second, not tied to EnemyTurnUp.speed.
        this.transform.Translate(Vector3.left * 2.8f * Time.deltaTime);
        // Once past -2 it jumps to x = 11, keeping y and z, which gives a 13-unit loop.
        if (this.transform.localPosition.x < -2) this.transform.localPosition = new Vector3(11, this.transform.localPosition.y, this.transform.localPosition.z);
        }
	}
}
