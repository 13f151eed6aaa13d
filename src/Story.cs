/*
 * Plays the intro story as typewriter text, then fades to black and loads the Game scene. My waits
 * a second, loops the voice clip, and appends one piece of storyText every 0.1 seconds. A mouse
 * release starts the fade early, and isOver makes sure only one fade starts.
 */
using UnityEngine;
using System.Collections;

public class Story : MonoBehaviour 
{
	

	public tk2dTextMesh font;
	
	string[] pieces;
	
	string storyText ;
	
	
	AudioSource SoundSource1;
	
	public AudioClip voice;
	
	
	
	public tk2dSprite black;
	
	bool isOver;
	
	void Start()
	{
		SoundSource1 = gameObject.AddComponent <AudioSource>();
		
		// Characters are separated by '、', so Split yields one character per piece, and each \n\n
		// run stays attached to the character before it.
		storyText = "火、鸡、“、麦、克、”、做、了、一、个、梦、，、梦、见、自、己、被、抓" +
		"\n\n、住、了、要、在、感、恩、节、这、天、变、成、餐、盘、里、的、美、味、。"+
		"\n\n、但、是、“、麦、克、”、不、想、被、杀、死、变、成、餐、盘、里、的、美、味、，"+
		"\n\n、于、是、请、求、上、帝、帮、助、它、，、上、帝、答、应、它、，"+
		"\n\n、如、果、它、可、以、一、直、奔、跑、，、就、可、以、活、下、去、，"+
		"\n\n、否、则、就、会、变、成、餐、盘、里、的、烤、火、鸡、。";
		
		StartCoroutine("My");
	}
	
	IEnumerator My()
	{
		yield return new WaitForSeconds(1f);
		
		SoundSource1.clip = voice;
		SoundSource1.loop = true;
		SoundSource1.Play();
		
		pieces = storyText.Split('、');
		
		for(int i=0; i< pieces.Length; i++)
		{
			yield return new WaitForSeconds(0.1f);
			font.text += pieces[i];
		}
		SoundSource1.Stop();
		
		yield return new WaitForSeconds(2f);
		// A tap during the typing or the wait already started the fade, so the coroutine stops
		// here.
		if(isOver) yield break;
		isOver = true;
		black.gameObject.SetActive(true);
		black.color = new Color(1, 1, 1,0);
		StartCoroutine("Mystep");
	}
	IEnumerator Mystep()
	{
		yield return new WaitForSeconds(0.02f);
		if(black.color .a <=1)
		{
			black.color += new Color(1, 1, 1,0.02f);
			StartCoroutine("Mystep");
		}
		else
		{
			StartCoroutine("Mystep1");	
		}
		
	}
	IEnumerator Mystep1()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("Game");
	}
	
	
	
	void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
        {   
           Application.Quit();
        }
		if(isOver == false)
		{
			if(Input.GetMouseButtonUp(0))
			{
				isOver = true;
				black.gameObject.SetActive(true);
				black.color = new Color(1, 1, 1,0);
				StartCoroutine("Mystep");
			}
		}
	}
}
