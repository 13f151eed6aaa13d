/*
 * Plays its tk2d animation and drifts right at 0.2 units per second while pulsing in size: Step1
 * and Step2 each change the scale by 0.001 every 0.02 s and hand over to each other at the bounds.
 */
using UnityEngine;
using System.Collections;

public class Bird : MonoBehaviour {
    private tk2dSpriteAnimator  anim;
	// Use this for initialization
	void Start () {
        anim = GetComponent<tk2dSpriteAnimator>();
        anim.Play();
        transform.localScale = new Vector3(0.1f, 0.1f, 1);
        StartCoroutine("Step1");
	}
    IEnumerator Step1()
    {
        if (transform.localScale.x <=0.2f)
        {
            transform.localScale += new Vector3(0.001f, 0.001f,0);
            yield return new WaitForSeconds(0.02f);
            // Each step starts a fresh copy of this coroutine by name; growing from 0.1 past 0.2
            // takes about 100 steps, roughly 2 s.
            StartCoroutine("Step1");
        }
        else
        {
            StartCoroutine("Step2");
        }
    }
    IEnumerator Step2()
    {
        if (transform.localScale.x >= 0.1f)
        {
            transform.localScale -= new Vector3(0.001f, 0.001f, 0);
            yield return new WaitForSeconds(0.02f);
            StartCoroutine("Step2");
        }
        else
        {
            StartCoroutine("Step1");
        }
    }
	// Update is called once per frame
	void Update () {
        transform.Translate(Vector3.right * 0.2f * Time.deltaTime);
	}
}
