/*
 * Scrolls a set of background layers leftward each frame to make a looping parallax scene, and
 * stretches one backdrop to fit the screen at start. Update runs only while the shared Blood.bleed
 * value is positive, so scrolling freezes once it drops to zero or below. Each layer group has its
 * own speed and wrap threshold, and a tile that passes the threshold jumps right to rejoin the end
 * of its group.
 */
using UnityEngine;

public class BackGround : MonoBehaviour {

    public Transform background1_1; 
    public Transform background1_2;
    public Transform background2_1;
    public Transform background2_2;
    public Transform background3_1;
    public Transform background3_2;
    public Transform background3_3;
    public Transform background4_1;
    public Transform background4_2;
    public Transform background4_3;
    public Transform background5_1;
    public Transform background5_2;
    public Transform background5_3;
    public Transform background6_1;
    public Transform background6_2;
    public Transform Lg1;
    public Transform Lg2;




	void Start() {
        // Sets the backdrop's x scale to the world distance between the two corner markers divided
        // by 12.8, so a marker span of 12.8 gives scale 1 and 25.6 gives 2; the y scale is fixed
        // at 0.9. Each named object must exist, or Find returns null and this line throws.
        GameObject.Find("Background7-1").transform.localScale = new Vector3((GameObject.Find("PointUpRight").transform.position.x - GameObject.Find("PointUpLeft").transform.position.x) / 12.8f, 0.9f, 1);
	}
	
	// Update is called once per frame
	void Update () {
        // Every layer moves by speed times Time.deltaTime, which keeps motion per second steady
        // across frame rates; at 60 fps the 0.2 layer moves about 0.0033 units per frame.
        if (Blood.bleed > 0) {
            //背景1
            background1_1.transform.Translate(Vector3.left * 0.2f * Time.deltaTime);
            // Adding the offset instead of setting x keeps any overshoot: a tile at -12.81 lands
            // at 12.59, so the spacing between the two tiles is preserved.
            if (background1_1.localPosition.x <= -12.8f) background1_1.localPosition += new Vector3(25.4f, 0);

            background1_2.transform.Translate(Vector3.left * 0.2f * Time.deltaTime);
            if (background1_2.localPosition.x <= -12.8f) background1_2.localPosition += new Vector3(25.4f, 0);

            //背景2
            background2_1.transform.Translate(Vector3.left * 0.5f * Time.deltaTime);
            if (background2_1.localPosition.x <= -12.8f) background2_1.localPosition += new Vector3(25.5f, 0);

            background2_2.transform.Translate(Vector3.left * 0.5f * Time.deltaTime);
            if (background2_2.localPosition.x <= -12.8f) background2_2.localPosition += new Vector3(25.5f, 0);

            //背景3
            background3_1.transform.Translate(Vector3.left * 1 * Time.deltaTime);
            // This group sets x outright to 10.24, a jump of 15.36 from the threshold, which is
            // three times 5.12 for its three tiles; any distance moved past -5.12 is dropped.
            if (background3_1.localPosition.x <= -5.12f) background3_1.localPosition = new Vector3(10.24f, background3_1.localPosition.y, background3_1.localPosition.z);

            background3_2.transform.Translate(Vector3.left * 1 * Time.deltaTime);
            if (background3_2.localPosition.x <= -5.12f) background3_2.localPosition = new Vector3(10.24f, background3_2.localPosition.y, background3_2.localPosition.z);

            background3_3.transform.Translate(Vector3.left * 1 * Time.deltaTime);
            if (background3_3.localPosition.x <= -5.12f) background3_3.localPosition = new Vector3(10.24f, background3_3.localPosition.y, background3_3.localPosition.z);

            //背景4
            background4_1.transform.Translate(Vector3.left * 1.5f * Time.deltaTime);
            if (background4_1.localPosition.x <= -12.8f) background4_1.localPosition = new Vector3(25.5f, background4_1.localPosition.y, background4_1.localPosition.z);

            background4_2.transform.Translate(Vector3.left * 1.5f * Time.deltaTime);
            if (background4_2.localPosition.x <= -12.8f) background4_2.localPosition = new Vector3(25.5f, background4_2.localPosition.y, background4_2.localPosition.z);

            background4_3.transform.Translate(Vector3.left * 1.5f * Time.deltaTime);
            if (background4_3.localPosition.x <= -12.8f) background4_3.localPosition = new Vector3(25.5f, background4_3.localPosition.y, background4_3.localPosition.z);

            //背景5
            background5_1.transform.Translate(Vector3.left * (3 + EnemyTurnUp.speed) * Time.deltaTime);
            // The near layers add EnemyTurnUp.speed to their base rate, so they speed up together
            // as that shared value changes; with speed 2 this group moves 5 units per second.
            if (background5_1.localPosition.x <= -6.4f) background5_1.localPosition += new Vector3(19.2f, 0);

            background5_2.transform.Translate(Vector3.left * (3 + EnemyTurnUp.speed) * Time.deltaTime);
            if (background5_2.localPosition.x <= -6.4f) background5_2.localPosition += new Vector3(19.2f, 0);

            background5_3.transform.Translate(Vector3.left * (3 + EnemyTurnUp.speed) * Time.deltaTime);
            if (background5_3.localPosition.x <= -6.4f) background5_3.localPosition += new Vector3(19.2f, 0);

            //背景 6-1
            background6_1.transform.Translate(Vector3.left * (4 + EnemyTurnUp.speed) * Time.deltaTime);
            // Resetting to 12.8 spans 25.6 from the threshold, which is twice 12.8 for the two
            // tiles in this group.
            if (background6_1.localPosition.x <= -12.8f) background6_1.localPosition = new Vector3(12.8f, background6_1.localPosition.y, background6_1.localPosition.z);

            background6_2.transform.Translate(Vector3.left * (4 + EnemyTurnUp.speed) * Time.deltaTime);
            if (background6_2.localPosition.x <= -12.8f) background6_2.localPosition = new Vector3(12.8f, background6_2.localPosition.y, background6_2.localPosition.z);

            //灰
            Lg1.transform.Translate(Vector3.left * (3 + EnemyTurnUp.speed) * Time.deltaTime);
            // Lg1 and Lg2 share the fifth group's speed but wrap by 22.72 rather than 19.2.
            if (Lg1.localPosition.x <= -6.4f) Lg1.localPosition += new Vector3(22.72f, 0);

            Lg2.transform.Translate(Vector3.left * (3 + EnemyTurnUp.speed) * Time.deltaTime);
            if (Lg2.localPosition.x <= -6.4f) Lg2.localPosition += new Vector3(22.72f, 0);
        }
    }
}
