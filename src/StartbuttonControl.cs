/*
 * Drives the title screen: starts the menu music, restores the sound setting and best score, and
 * animates a pulsing Start button, a walking chick and a growing title. Mystep reverses
 * scaleDirection every 0.3 seconds, and Update uses it to grow or shrink the button each frame.
 * The start handler fades a black overlay in through Mystep1, then Mystep2 picks the next scene
 * from the isguide preference.
 */
using UnityEngine;
using System.Collections;

public class StartbuttonControl : MonoBehaviour 
{
		

	public tk2dSprite sound;
	public tk2dTextMesh bestscore;
	
	public GameObject introduce1;
	public GameObject introduce2;
	public GameObject introduce3;
	

	public tk2dSpriteAnimator chick;

	public tk2dSprite black;
	
	int soundToggle,scaleDirection;
	
	
	void Start()
	{
		black.gameObject.SetActive(false);
		
		scaleDirection = 1;
		soundToggle = -1;
		
		
		titleScale = 0f;
		
		Sound.Instance.StartSound();
		// GetInt returns 0 for a missing key, so a first launch defaults to sound on.
		if(PlayerPrefs.GetInt("MySound")==0)
		{
			PlayerPrefs.SetInt("MySound",1);
		}
		if(PlayerPrefs.GetInt("MySound")==1)
		{
			Sound.Instance.SoundSource1.Play();
			sound.SetSprite("audioon-sheet0");
		}
		if(PlayerPrefs.GetInt("MySound")==-1)
		{
			Sound.Instance.SoundSource1.Stop();
			sound.SetSprite("audiooff-sheet0");
		}
		bestscore.text = PlayerPrefs.GetFloat("BestScore").ToString("f0");
		
		StartCoroutine("Mystep");
		chick.Play("ChickWalk");
	}
	IEnumerator Mystep()
	{
		yield return new WaitForSeconds(0.3f);
		
		scaleDirection *=-1;
		
		StartCoroutine("Mystep");
	}
	
	
	void Start_Button()
	{
		Sound.Instance.ClickSound();
		black.gameObject.SetActive(true);
		black.color = new Color(1, 1, 1,0);
		StartCoroutine("Mystep1");
	}
	IEnumerator Mystep1()
	{
		yield return new WaitForSeconds(0.02f);
		// Alpha rises 0.02 every 0.02 seconds, so about 51 steps, roughly one second, pass before
		// it exceeds 1 and the scene change starts.
		if(black.color .a <=1)
		{
			black.color += new Color(1, 1, 1,0.02f);
			StartCoroutine("Mystep1");
		}
		else
		{
			StartCoroutine("Mystep2");	
		}
		
	}
	IEnumerator Mystep2()
	{
		yield return new WaitForSeconds(0.5f);
		// If isguide holds anything other than 0 or 1, neither scene loads.
		if(PlayerPrefs.GetInt("isguide") == 0)
		{
			Application.LoadLevel("Introduce");
		}
		if(PlayerPrefs.GetInt("isguide") == 1)
		{
			
			Application.LoadLevel("Game");	
		}
	}
	
	
	void Voice()
	{
		Sound.Instance.ClickSound();
		
		// soundToggle is always -1, so this toggles MySound between 1 and -1.
		PlayerPrefs.SetInt("MySound",PlayerPrefs.GetInt("MySound") * soundToggle);
		if(PlayerPrefs.GetInt("MySound")==1)
		{
			Sound.Instance.SoundSource1.Play();
			sound.SetSprite("audioon-sheet0");
		}
		if(PlayerPrefs.GetInt("MySound")==-1)
		{
			Sound.Instance.SoundSource1.Stop();
			sound.SetSprite("audiooff-sheet0");
		}
	}
	void Share()
	{
		EasySDK.CallShare("奔跑吧，兄弟！奔跑吧，火鸡！！");
	}
	void youmeng()
	{
		
		EasySDK.CallFeedBack();
			
		
	}
	
	
	void Introduce1()
	{
		introduce1.SetActive(true);
		introduce2.SetActive(true);
	}
	void Introduce2()
	{
		introduce2.SetActive(false);
		introduce3.SetActive(true);
	}
	void Introduce3()
	{
		introduce1.SetActive(false);
		introduce3.SetActive(false);
	}
	
	float titleScale;
	
	void Update()
	{
		
		GameObject.Find("Start").transform.localScale +=new Vector3(0.01f,0.01f,0) *scaleDirection;
		
		GameObject.Find("chick").transform.Translate(Vector3.right * 4 *Time.deltaTime);
		// The chick walks right at 4 units per second and wraps from x 11.3 back to about -8.7.
		if(GameObject.Find("chick").transform.position.x >=11.3f)
		{
			GameObject.Find("chick").transform.position -= new Vector3(20,0,0);
		}
		
		// titleScale grows 0.04 per frame from 0, so the title pops in over about 26 frames.
		if(titleScale <=1)
		{
			GameObject.Find("Title").transform.localScale = new Vector3(1,1,1) * titleScale;	
			titleScale+=0.04f;
		}
		
		
		
		if (Input.GetKey(KeyCode.Escape))
        {   
           Application.Quit();
        }
	}
	
	
	
}
