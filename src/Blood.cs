/*
 * Drives a health bar whose x scale is the static bleed, which MyBleed drains over time and Update
 * caps at 40. Start picks the starting bleed from the stored guide and achievement values. Update
 * turns the warning blink on at 10 or below and starts Gameover at 0. Resurrection restores bleed,
 * restarts the drain and resets the Score and EnemyTurnUp statics, while NoResurrection shows the
 * game-over panel instead. The other methods pause, resume, reload scenes, step through tutorial
 * pages and toggle sound through PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
public class Blood : MonoBehaviour
{
	/// <summary>
	/// Shared with other scripts such as AddBleed, which only moves while this is positive.
	/// </summary>
	public static float bleed;
    public Transform stop;
    public Transform introduce1;
    public Transform introduce2;
    public Transform introduce3;
    public Transform gameover;
    public Transform revive;
    public tk2dSprite dangerous;
    private tk2dSprite blood;
    public tk2dSprite start1;
    bool canWarn;
    public static bool isNewRecord;
    public Transform newrecord;
    bool canPlayEndSound;
    bool canGameOver;
    /// <summary>
    /// False from Resurrection until MyStep1 finishes blinking the player, about 6.8 s of scaled
    /// time later.
    /// </summary>
    public static bool isCollider;
    public tk2dSprite sound;
    public tk2dSprite player;
    void Start()
    {
        isCollider = true;
        canPlayEndSound = true;
        canGameOver = true;
        isNewRecord = false;
        canWarn = true;
        blood = GetComponent<tk2dSprite>();
        // With the guide flag at 1, the start depends on MyAchieve: 0 gives 25, 1 or 2 gives 33,
        // and 3 or more gives 40. If isguide is neither 0 nor 1, or MyAchieve is negative, no
        // branch runs and bleed keeps its previous static value.
        if (PlayerPrefs.GetInt("isguide") == 1)
        {
            if (PlayerPrefs.GetInt("MyAchieve") >= 0 && PlayerPrefs.GetInt("MyAchieve") < 1)
            {
                bleed = 25;
            }
            if (PlayerPrefs.GetInt("MyAchieve") >= 1 && PlayerPrefs.GetInt("MyAchieve") < 3)
            {
                bleed = 33;
            }
            if (PlayerPrefs.GetInt("MyAchieve") >= 3)
            {
                bleed = 40;
            }
        }
        if (PlayerPrefs.GetInt("isguide") == 0)
        {
            bleed = 40;
        }
        stop.gameObject.SetActive(false);
        introduce2.gameObject.SetActive(false);
        introduce3.gameObject.SetActive(false);
        StartCoroutine("MyBleed");
        StartCoroutine("MyStep");
        // MySound holds 1 or -1; the unset default of 0 leaves both the music and the icon
        // untouched.
        if (PlayerPrefs.GetInt("MySound") == 1)
        {
            Sound.Instance.SoundSource3.Play();
            sound.SetSprite("audioon-sheet0");
        }
        if (PlayerPrefs.GetInt("MySound") == -1)
        {
            Sound.Instance.SoundSource3.Stop();
            sound.SetSprite("audiooff-sheet0");
        }
    }
    IEnumerator MyStep()
    {
        // Blinks start1 off and on three times at 0.2 s intervals, holds it for 1 s, then hides
        // it: 2.2 s in all.
        yield return new WaitForSeconds(0.2f);
        start1.color = new Color(1, 1, 1, 0);
        yield return new WaitForSeconds(0.2f);
        start1.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);
        start1.color = new Color(1, 1, 1, 0);
        yield return new WaitForSeconds(0.2f);
        start1.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);
        start1.color = new Color(1, 1, 1, 0);
        yield return new WaitForSeconds(0.2f);
        start1.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(1f);
        start1.color = new Color(1, 1, 1, 0);
        StopCoroutine("MyStep");
    }
    IEnumerator MyBleed()
    {
        
        // Each tick waits 0.02 s, subtracts one step, then starts a fresh copy; the chain ends
        // once bleed is no longer positive. Because the check comes before the subtraction, the
        // last step can take bleed below 0, and Update then sets it to 0.
        if (bleed>0)
        {
           
            yield return new WaitForSeconds(0.02f);
            // Drain per tick is 0.05 (2.5 per second) in guide mode below achievement 3, 0.03 (1.5
            // per second) below 5, and 0.02 (1 per second) otherwise. For example, guide mode with
            // MyAchieve 0 starts at 25 and empties in about 10 s.
            if (PlayerPrefs.GetInt("MyAchieve")< 3&&PlayerPrefs.GetInt("isguide")==1)
            {
                bleed -= 0.05f;
            }
            else if (PlayerPrefs.GetInt("MyAchieve") < 5 && PlayerPrefs.GetInt("isguide") == 1)
            {
                bleed -= 0.03f;
            }
            else
            {
                bleed -= 0.02f;
            }
            StartCoroutine("MyBleed");
            
        }
    }
    void Ok()
    {
        // Pay values other than 0 and 1 make no call.
        if (PlayerPrefs.GetInt("pay") == 0)
        {
            EasySDK.CallPay("PAY_CODE_2");
        }
        if (PlayerPrefs.GetInt("pay") == 1)
        {
            EasySDK.CallPay("PAY_CODE_1");
        }
        
    }
    public void Resurrection()
    {
        revive.gameObject.SetActive(false);
        EnemyTurnUp.count = 0;
        // bleed must be set before MyBleed is restarted further down, because MyBleed ends at once
        // when bleed is not positive.
        bleed = 40;
        isCollider = false;
        GameObject.Find("Player").collider.enabled = true;
        StartCoroutine("MyStep1");
        // The player goes back to a fixed point with zero velocity, so it carries no momentum into
        // the new run.
        GameObject.Find("Player").transform.position = new Vector3(2, 1.45f, -0.55f);
        GameObject.Find("Player").rigidbody.velocity = new Vector3(0, 0, 0);
        // Resetting canPlayEndSound and canGameOver lets the next death play the end sound and start
        // Gameover again.
        canPlayEndSound = true;
        canGameOver = true;
        Score.score = 0;
        // Halts a pending Gameover, so the revive panel it would show after its 1 s wait does not
        // come back.
        StopCoroutine("Gameover");
        EnemyTurnUp.wavesStarted = false;
        StartCoroutine("MyBleed");
        // Resets the shared run state in Score and EnemyTurnUp; setting speed to 0 also brings
        // AddBleed back to 3 units per second.
        Score.startTime = Time.time;
        EnemyTurnUp.speed = 0;
        if (PlayerPrefs.GetInt("MySound") == 1)
        {
            Sound.Instance.SoundSource3.Play();
        }
    }
    public void NoResurrection()
    {
        revive.gameObject.SetActive(false);
        gameover.gameObject.SetActive(true);
        // Start clears isNewRecord; its value decides whether the new-record badge shows.
        if (isNewRecord)
        {
            newrecord.gameObject.SetActive(true);
        }
        if (!isNewRecord)
        {
            newrecord.gameObject.SetActive(false);
        }
    }
    void Stop()
    {
        // Pausing only works while the bar is not empty. A timeScale of 0 freezes motion based on
        // deltaTime and every WaitForSeconds coroutine, including the MyBleed drain.
        if (bleed > 0)
        {
            Sound.Instance.ClickSound();
            Sound.Instance.SoundSource3.Pause();
            Time.timeScale = 0;
            stop.gameObject.SetActive(true);
            introduce1.gameObject.SetActive(true);
            introduce2.gameObject.SetActive(false);
            introduce3.gameObject.SetActive(false);
            // Moves the MyAchieve object to the pointMiddleCenter marker, one unit up and 2 toward
            // negative z; start and Introduce1 put it back at its local origin.
            GameObject.Find("MyAchieve").transform.position = GameObject.Find("pointMiddleCenter").transform.position + new Vector3(0,1,-2);
        }
    }
    void start()
    {
        Sound.Instance.ClickSound();
        if (PlayerPrefs.GetInt("MySound") == 1)
        {
            Sound.Instance.SoundSource3.Play();
            sound.SetSprite("audioon-sheet0");
        }
        // Restoring normal time lets the frozen coroutines and movement continue.
        Time.timeScale = 1;
        stop.gameObject.SetActive(false);
        GameObject.Find("MyAchieve").transform.localPosition = new Vector3(0, 0, 0);
    }
    void restart()
    {
        Sound.Instance.ClickSound();
        // timeScale is global and survives scene loads, so it is set back to 1 before leaving a
        // game that may be paused; replay does the same.
        Time.timeScale = 1;
        Application.LoadLevel("Start");
    }
    void Share()
    {
        // The best score is formatted with no decimals, so 123.6 becomes 124.
        EasySDK.CallShare("奔跑吧，火鸡！！我跑了" + PlayerPrefs.GetFloat("BestScore").ToString("f0") + "分，快来超越我吧，不来你就怕了！Loser");
    }
    /// <summary>
    /// The tutorial pages advance one at a time: Introduce1 swaps page 1 for page 2, and Introduce2
    /// swaps page 2 for page 3.
    /// </summary>
    void Introduce1()
    {
        Sound.Instance.ClickSound();
        introduce2.gameObject.SetActive(true);
        introduce1.gameObject.SetActive(false);
        GameObject.Find("MyAchieve").transform.localPosition = new Vector3(0, 0, 0);
    }
    void Introduce2()
    {
        Sound.Instance.ClickSound();
        introduce3.gameObject.SetActive(true);
        introduce2.gameObject.SetActive(false);
    }
    void replay()
    {
        Sound.Instance.ClickSound();
        Time.timeScale = 1;
        Application.LoadLevel("Game");
    }
    void Voice()
    {
        Sound.Instance.ClickSound();
       // Multiplying by -1 flips between 1 and -1, but a stored 0 stays 0 and neither branch runs.
       // Turning sound on only swaps the icon; the music starts again in start() or Resurrection.
       PlayerPrefs.SetInt("MySound",PlayerPrefs.GetInt("MySound")*-1);
        if (PlayerPrefs.GetInt("MySound") == -1)
        {
            Sound.Instance.SoundSource3.Stop();
            sound.SetSprite("audiooff-sheet0");
        }
        if (PlayerPrefs.GetInt("MySound") == 1)
        {
            sound.SetSprite("audioon-sheet0");
        }
    }
    /// <summary>
    /// Blinks the player between 0.3 and full alpha every 0.2 s across 34 waits, about 6.8 s, then
    /// sets isCollider back to true.
    /// </summary>
    IEnumerator MyStep1()
    {
        player.color = new Color(1, 1, 1, 0.3f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 1f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 0.3f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 0.3f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 0.3f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 1f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 0.3f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 1f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 0.3f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1,1, 1);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 0.3f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 1f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 0.3f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 0.3f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 0.3f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 0.3f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 0.3f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 0.3f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 0.3f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 0.3f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 0.3f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 0.3f);
        yield return new WaitForSeconds(0.2f);
        player.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);
        isCollider = true;
        StopCoroutine("MyStep1");
    }
    /// <summary>
    /// canPlayEndSound makes the end sound play only once per death. The revive panel appears 1 s later.
    /// </summary>
    IEnumerator Gameover()
    {
        if (canPlayEndSound)
        {
            Sound.Instance.EndSound();
            Sound.Instance.SoundSource3.Stop();
            canPlayEndSound = false;
        }
        yield return new WaitForSeconds(1);
        revive.gameObject.SetActive(true);
    }
    IEnumerator Warning()
    {
        // Blinks the bar off and on every 0.2 s and restarts itself without end; only the
        // StopCoroutine in Update ends it, once bleed rises above 10.
        yield return new WaitForSeconds(0.2f);
        blood.color = new Color(1, 1, 1, 0);
        yield return new WaitForSeconds(0.2f);
        blood.color = new Color(1, 1, 1, 1);
        StartCoroutine("Warning");
    }
    void Update()
    {
        // canWarn latches so Warning starts once per drop to 10 or below. Starting it every frame would
        // stack copies of the coroutine.
        if (bleed <= 10 && canWarn)
        {
            dangerous.color = new Color(1, 1, 1, 1);
            StartCoroutine("Warning");
            canWarn = false;
        }
        if (bleed > 10)
        {
            canWarn = true;
            dangerous.color = new Color(1, 1, 1, 0);
            StopCoroutine("Warning");
            blood.color = new Color(1, 1, 1, 1);
        }
        // canGameOver makes Gameover start only once. Setting bleed to exactly 0 keeps the bar scale from
        // going negative.
        if (bleed <= 0&&canGameOver)
        {
            
            StartCoroutine("Gameover");
            bleed = 0.0f;
            canGameOver = false;
        }
        if (bleed >=40)
        {
            bleed = 40;
        }
        // For example, a bleed of 20 gives an x scale of 20; the cap of 40 and the zeroing at game
        // over bound the width.
        transform.localScale = new Vector3(bleed, 1, 1);
	}

}
