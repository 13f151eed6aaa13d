/*
 * While Blood.bleed is positive, this object slides left at 3 plus EnemyTurnUp.speed units per
 * second; Recycle runs when the Player enters the trigger or local x passes -2.
 */
using UnityEngine;

public class AddBleed : MonoBehaviour
{
    void Start()
    {

    }
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            transform.Recycle();
        }
    }
    void Update()
    {
        if (Blood.bleed > 0)
        {
            transform.Translate(Vector3.left *(3 + EnemyTurnUp.speed)* Time.deltaTime);
            if (transform.localPosition.x <-2)
            {
                transform.Recycle();
            }
        }
    }
}
