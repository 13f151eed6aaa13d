/*
 * Spawns enemies and pickups from pools on timed coroutines: either a first-run tutorial that
 * freezes the game between hints, or a fixed opening wave followed by an endless chain of randomly
 * chosen waves. Start builds every pool, resets the shared statics and reads the PlayerPrefs key
 * "isguide" to pick which chain runs. Each random wave spawns its objects and then calls
 * ChooseWave, which raises the static speed and starts the next wave. Apart from the wavesStarted
 * restart in Update, only one wave coroutine runs at a time. Update stops all waves by name once
 * Blood.bleed reaches zero, and resumes time on a click while a tutorial hint is up; the tutorial
 * ends by fading guideBg in, saving the flag and reloading "Game".
 */
using UnityEngine;
using System.Collections;

public class EnemyTurnUp : MonoBehaviour
{
    /// <summary>
    /// Each enemy field is used only through CreatePool, called once in Start, and Spawn, whose
    /// result's transform is positioned right after the call.
    /// </summary>
    public Enemy1 enemy1;
    public Enemy2 enemy2;
    public Enemy3 enemy3;
    public Enemy4 enemy4;
    public Enemy5 enemy5;
    public Enemy6 enemy6;
    public Enemy7 enemy7;
    public Enemy8 enemy8;
    public Enemy9 enemy9;
    public Enemy10 enemy10;

    /// <summary>
    /// Pooled like the enemies and spawned through the same Spawn-then-position pattern,
    /// interleaved with enemies in every wave.
    /// </summary>
    public AddBleed addbleed;

    /// <summary>
    /// The initializer runs once per class load and Start does not reset it, so it keeps its value
    /// across the scene reload at the end of the tutorial. When it reads false, Update starts
    /// MyStep1 and sets it back to true.
    /// </summary>
    public static bool wavesStarted = true;//生成敌人第二个阶段的判断值

    /// <summary>
    /// Set by ChooseWave to 0.1 per finished wave. The random waves divide their delays by (3 +
    /// speed), so a larger value means shorter gaps.
    /// </summary>
    public static float speed;//随着时间的增长敌人生成速度越来越快

    /// <summary>
    /// Tutorial hints, shown one at a time by Step; each hint stays active until the next pause
    /// hides it and shows the following one.
    /// </summary>
    public GameObject guide1;
    public GameObject guide2;
    public GameObject guide3;
    public GameObject guide4;
    public GameObject guide5;
    public GameObject guide6;
    /// <summary>
    /// Shown behind each hint pause and hidden by the click that resumes time; at the end of the
    /// tutorial it is reused as a full-screen fade whose alpha Step1 raises.
    /// </summary>
    public tk2dSprite guideBg;
    /// <summary>
    /// Set and read only inside ChooseWave; it always holds 1 to 5 there.
    /// </summary>
    private int pattern;
    /// <summary>
    /// Number of ChooseWave calls since Start. The opening MyStep and the MyStep1 it starts do not
    /// increment it, so the first increment happens when that first MyStep1 finishes.
    /// </summary>
    public static int count;

    /// <summary>
    /// True from the first hint in Step until the last hint is dismissed. The MyStep path never
    /// sets it, so clicks during normal waves leave timeScale alone.
    /// </summary>
    private bool guidePaused; 
    void Start()
    {
        // speed and count are static and survive the scene reload done by Step1, so they must be
        // reset here before any wave reads them.
        guidePaused = false;
        guideBg.gameObject.SetActive(false);
        speed = 0;
        count = 0;
        // Pools are built before either coroutine starts; the first Spawn comes only after a 2
        // second wait.
        enemy1.CreatePool();
        enemy2.CreatePool();
        enemy3.CreatePool();
        enemy4.CreatePool();
        enemy5.CreatePool();
        enemy6.CreatePool();
        enemy7.CreatePool();
        enemy8.CreatePool();
        enemy9.CreatePool();
        enemy10.CreatePool();
        addbleed.CreatePool();
        // GetInt returns 0 when the key has never been set, so a first run gets the tutorial. A
        // stored value other than 0 or 1 starts neither chain and nothing spawns.
        if (PlayerPrefs.GetInt("isguide") == 0)
        {
            StartCoroutine("Step");
        }
        if (PlayerPrefs.GetInt("isguide") == 1)
        {
            StartCoroutine("MyStep");
        }
    }
    /// <summary>
    /// WaitForSeconds counts scaled time, so after timeScale is set to 0 the next wait cannot
    /// finish until the click handler in Update sets it back to 1. Each hint pause relies on this:
    /// after guide1 appears, enemy4 spawns 2 game-seconds after the player clicks, not 2 seconds
    /// after the hint.
    /// </summary>
    IEnumerator Step()
    {
        // The first 2 seconds play normally before the first freeze.
        yield return new WaitForSeconds(2f);
        guidePaused = true;
        Time.timeScale = 0;
        guideBg.gameObject.SetActive(true);
        guide1.SetActive(true);
        yield return new WaitForSeconds(2f);
        Transform t = enemy4.Spawn().transform;
        t.localPosition = new Vector3(12.8f, 0.65f, -0.53f);
        yield return new WaitForSeconds(3f);
        // guide1 is still active at this point; it is hidden only now, together with showing
        // guide2 and re-showing guideBg, which the earlier click had hidden.
        Time.timeScale = 0;
        guideBg.gameObject.SetActive(true);
        guide1.SetActive(false);
        guide2.SetActive(true);
        yield return new WaitForSeconds(2f);
        Transform t1 = addbleed.Spawn().transform;
        t1.localPosition = new Vector3(12.8f, 3f, -0.55f);
        yield return new WaitForSeconds(2.5f);
        Time.timeScale = 0;
        guideBg.gameObject.SetActive(true);
        guide2.SetActive(false);
        guide3.SetActive(true);
        yield return new WaitForSeconds(2f);
        Transform t2 = enemy6.Spawn().transform;
        t2.localPosition = new Vector3(12.8f, 1f, -0.55f);
        yield return new WaitForSeconds(2.5f);
        Time.timeScale = 0;
        guideBg.gameObject.SetActive(true);
        guide3.SetActive(false);
        guide4.SetActive(true);
        // After this hint four spawns follow the click at 0.5, 1.2, 2.4 and 3.1 game-seconds (0.5
        // + 0.7 + 1.2 + 0.7).
        yield return new WaitForSeconds(0.5f);
        Transform t3 = addbleed.Spawn().transform;
        t3.localPosition = new Vector3(12.8f, 3.4f, -0.55f);
        yield return new WaitForSeconds(0.7f);
        Transform t4 = enemy6.Spawn().transform;
        t4.localPosition = new Vector3(12.8f, 3f, -0.55f);
        yield return new WaitForSeconds(1.2f);
        Transform t5 = enemy6.Spawn().transform;
        t5.localPosition = new Vector3(12.8f, 4f, -0.55f);
        yield return new WaitForSeconds(0.7f);
        Transform t6 = enemy1.Spawn().transform;
        t6.localPosition = new Vector3(12.8f, 0.65f, -0.53f);
        yield return new WaitForSeconds(5f);
        Time.timeScale = 0;
        guideBg.gameObject.SetActive(true);
        guide4.SetActive(false);
        guide5.SetActive(true);
        // The guide5 and guide6 pauses spawn nothing; each only waits for a click and then 4 and 2
        // game-seconds.
        yield return new WaitForSeconds(4f);
        Time.timeScale = 0;
        guideBg.gameObject.SetActive(true);
        guide5.SetActive(false);
        guide6.SetActive(true);
        yield return new WaitForSeconds(2f);
        // timeScale is still 1 from the last click, so the fade and the scene load that follow run
        // in normal time.
        guide6.SetActive(false);
        // guidePaused is cleared after the fade starts so later clicks no longer hide guideBg,
        // which must stay visible while Step1 raises its alpha.
        StartCoroutine("Step1");
        guidePaused = false;
        Sound.Instance.SoundSource3.Stop();
        guideBg.gameObject.SetActive(true);
        // Alpha 0 makes the background fully transparent, so Step1 fades it in from nothing.
        guideBg.color = new Color(1, 1, 1, 0);
    }
    /// <summary>
    /// Each call waits 0.02 seconds, raises alpha by 0.02 and starts a fresh Step1 instead of
    /// looping, so the fade is a chain of short coroutines. Starting from 0, roughly 50 links push
    /// alpha past 1, which takes about one second plus frame rounding; the last link then takes the
    /// else branch.
    /// </summary>
    IEnumerator Step1()
    {
        yield return new WaitForSeconds(0.02f);
        if (guideBg.color.a <= 1)
        {
            guideBg.color += new Color(1, 1, 1, 0.02f);
            StartCoroutine("Step1");
        }
        else
        {
            yield return new WaitForSeconds(0.5f);
            // Storing 1 makes the next Start choose MyStep, so the tutorial is shown only while
            // this preference is unset or 0.
            PlayerPrefs.SetInt("isguide",1);
            Application.LoadLevel("Game");
        }
    }
    /// <summary>
    /// Example: on the tenth call count is 10 and speed is 1.0, so the divisor in the waves is 4
    /// and a 6 second gap becomes 1.5 seconds instead of 2.
    /// </summary>
    void ChooseWave()
    {
        count++;
        // 0.5f makes the expression float, so count / 5 is not truncated: count 3 gives 0.3, not
        // 0.
        speed = 0.5f*count / 5;
        // The integer overload of Random.Range excludes its upper bound, so pattern is 1 to 5 and
        // exactly one branch below runs.
        pattern = Random.Range(1, 6);
        if (pattern == 1)
        {
            StartCoroutine("MyStep1");
        }
        if (pattern==2)
        {
            StartCoroutine("MyStep2");
        }
        if (pattern == 3)
        {
            StartCoroutine("MyStep3");
        }
        if (pattern == 4)
        {
            StartCoroutine("MyStep4");
        }
        if (pattern == 5)
        {
            StartCoroutine("MyStep5");
        }
    }
    /// <summary>
    /// Fixed opening wave for returning players. It does not use speed, so its timing never
    /// changes. When it finishes, it hands over to MyStep1, which then enters the random chain
    /// through ChooseWave.
    /// </summary>
    IEnumerator MyStep()
    {
        // The waits in this wave add up to about 53.3 seconds of game time before MyStep1 takes
        // over.
        yield return new WaitForSeconds(2f);
        Transform a1 = addbleed.Spawn().transform;
        a1.localPosition = new Vector3(12.8f, 2.3f, -0.55f);
        yield return new WaitForSeconds(3f);

        Transform a11 = addbleed.Spawn().transform;
        a11.localPosition = new Vector3(12.8f, 4f, -0.55f);
        yield return new WaitForSeconds(2f);

        Transform a2 = enemy4.Spawn().transform;
        a2.localPosition = new Vector3(12.8f, 0.65f, -0.53f);
        yield return new WaitForSeconds(2f);
        Transform a3 = addbleed.Spawn().transform;
        a3.localPosition = new Vector3(12.8f, 4f, -0.55f);
        yield return new WaitForSeconds(1f);

        Transform a4 = enemy2.Spawn().transform;
        a4.localPosition = new Vector3(12.8f, 5.5f, -0.55f);
        yield return new WaitForSeconds(2f);
        Transform a5 = addbleed.Spawn().transform;
        a5.localPosition = new Vector3(12.8f, 3f, -0.55f);
        yield return new WaitForSeconds(2f);
        Transform a6 = enemy4.Spawn().transform;
        a6.localPosition = new Vector3(12.8f, 0.62f, -0.53f);
        yield return new WaitForSeconds(2.3f);
        Transform a7 = addbleed.Spawn().transform;
        a7.localPosition = new Vector3(12.8f, 2f, -0.55f);
        yield return new WaitForSeconds(2f);
        Transform a8 = enemy2.Spawn().transform;
        a8.localPosition = new Vector3(12.8f, 5.5f, -0.55f);
        yield return new WaitForSeconds(2f);
        Transform a9 = addbleed.Spawn().transform;
        a9.localPosition = new Vector3(12.8f, 3f, -0.55f);
        yield return new WaitForSeconds(2f);
        Transform a10 = enemy1.Spawn().transform;
        a10.localPosition = new Vector3(12.8f, 0.65f, -0.53f);
        yield return new WaitForSeconds(2f);
        Transform a12 = enemy6.Spawn().transform;
        a12.localPosition = new Vector3(12.8f, 2f, -0.55f);

        yield return new WaitForSeconds(0.5f);
        Transform a13 = addbleed.Spawn().transform;
        a13.localPosition = new Vector3(12.8f, 3.4f, -0.55f);
        yield return new WaitForSeconds(3f);
        Transform a14 = enemy6.Spawn().transform;
        a14.localPosition = new Vector3(12.8f, 4f, -0.55f);
        yield return new WaitForSeconds(1f);
        Transform a15 = addbleed.Spawn().transform;
        a15.localPosition = new Vector3(12.8f, 3.7f, -0.55f);
        yield return new WaitForSeconds(1f);
        Transform a16 = enemy4.Spawn().transform;
        a16.localPosition = new Vector3(12.8f, 0.65f, -0.53f);
        // No yield separates these two spawns, so both appear in the same frame.
        Transform a17 = enemy8.Spawn().transform;
        a17.localPosition = new Vector3(12.8f, 3f, -0.55f);

        yield return new WaitForSeconds(2f);
        Transform a18 = addbleed.Spawn().transform;
        a18.localPosition = new Vector3(12.8f, 4.5f, -0.55f);
        yield return new WaitForSeconds(2f);
        Transform a19 = enemy5.Spawn().transform;
        a19.localPosition = new Vector3(12.8f, 0.84f, -0.55f);

        yield return new WaitForSeconds(1f);
        Transform a20 = addbleed.Spawn().transform;
        a20.localPosition = new Vector3(12.8f, 3.7f, -0.55f);
        yield return new WaitForSeconds(3f);
        Transform a21 = enemy6.Spawn().transform;
        a21.localPosition = new Vector3(12.8f, 3f, -0.55f);
        yield return new WaitForSeconds(2f);
        Transform a22 = addbleed.Spawn().transform;
        a22.localPosition = new Vector3(12.8f, 4f, -0.55f);
        Transform a23 = enemy9.Spawn().transform;
        // enemy9 is placed at x 11.8 here and in MyStep3, while MyStep5 places it at 12.8 like the
        // other spawns.
        a23.localPosition = new Vector3(11.8f, 1.3f, -0.55f);

        yield return new WaitForSeconds(2f);
        Transform a24 = enemy2.Spawn().transform;
        a24.localPosition = new Vector3(12.8f, 5.5f, -0.55f);
        yield return new WaitForSeconds(2f);
        Transform a25 = addbleed.Spawn().transform;
        a25.localPosition = new Vector3(12.8f, 2f, -0.55f);
        yield return new WaitForSeconds(2f);
        // From here to the end the wave repeats the enemy6, addbleed, enemy6, addbleed, enemy4
        // with enemy8, addbleed run earlier in this method, with the same positions and gaps.
        Transform a26 = enemy6.Spawn().transform;
        a26.localPosition = new Vector3(12.8f, 2f, -0.55f);

        yield return new WaitForSeconds(0.5f);
        Transform a27 = addbleed.Spawn().transform;
        a27.localPosition = new Vector3(12.8f, 3.4f, -0.55f);
        yield return new WaitForSeconds(3f);
        Transform a28 = enemy6.Spawn().transform;
        a28.localPosition = new Vector3(12.8f, 4f, -0.55f);
        yield return new WaitForSeconds(1f);
        Transform a29 = addbleed.Spawn().transform;
        a29.localPosition = new Vector3(12.8f, 3.7f, -0.55f);
        yield return new WaitForSeconds(1f);
        Transform a30 = enemy4.Spawn().transform;
       a30.localPosition = new Vector3(12.8f, 0.65f, -0.53f);
        Transform a31 = enemy8.Spawn().transform;
        a31.localPosition = new Vector3(12.8f,3f, -0.55f);

        yield return new WaitForSeconds(2);
        Transform a32 = addbleed.Spawn().transform;
        a32.localPosition = new Vector3(12.8f, 4.5f, -0.55f);

       
        // MyStep1 is started directly rather than through ChooseWave, so it runs with count and
        // speed still 0.
        StartCoroutine("MyStep1");
        StopCoroutine("MyStep");
    }
    IEnumerator MyStep1()
    {
        // At speed 0 this wave's gaps total 44.4 / 3 = 14.8 seconds; at speed 1 they total 44.4 /
        // 4 = 11.1 seconds.
        yield return new WaitForSeconds(7.5f/(3f+speed));
        Transform a1 = enemy3.Spawn().transform;
        a1.localPosition = new Vector3(12.8f, 0.65f, -0.53f);
        Transform a2 = addbleed.Spawn().transform;
        a2.localPosition = new Vector3(12.8f, 3, -0.55f);

        yield return new WaitForSeconds(4.5f/(3f + speed));
        Transform a3 = enemy6.Spawn().transform;
        a3.localPosition = new Vector3(12.8f, 3.5f, -0.55f);

        yield return new WaitForSeconds(6f / (3f + speed));
        Transform a4 = enemy1.Spawn().transform;
        a4.localPosition = new Vector3(12.8f, 0.65f, -0.53f);

        yield return new WaitForSeconds(2.4f / (3f + speed));
        Transform a5 = addbleed.Spawn().transform;
        a5.localPosition = new Vector3(12.8f, 1.4f, -0.55f);

        yield return new WaitForSeconds(4.5f / (3f + speed));
        Transform a6 = enemy7.Spawn().transform;
        a6.localPosition = new Vector3(12.8f, 4f, -0.55f);
        
        yield return new WaitForSeconds(4.5f / (3f + speed));
        Transform a7 = enemy3.Spawn().transform;
        a7.localPosition = new Vector3(12.8f,0.65f, -0.53f);

        yield return new WaitForSeconds(4.5f / (3f + speed));
        Transform a8 = enemy7.Spawn().transform;
        a8.localPosition = new Vector3(12.8f, 4f, -0.55f);

        yield return new WaitForSeconds(1.5f / (3f + speed));
        Transform a9 = addbleed.Spawn().transform;
        a9.localPosition = new Vector3(12.8f, 4f, -0.55f);

        yield return new WaitForSeconds(1.5f / (3f + speed));
        Transform a10 = enemy6.Spawn().transform;
        a10.localPosition = new Vector3(12.8f, 2f, -0.55f);

        yield return new WaitForSeconds(1.5f / (3f + speed));
        Transform a11 = addbleed.Spawn().transform;
        a11.localPosition = new Vector3(12.8f, 4f, -0.55f);

        yield return new WaitForSeconds(1.5f / (3f + speed));
        Transform a12 = enemy7.Spawn().transform;
        a12.localPosition = new Vector3(12.8f, 3f, -0.55f);
        
        yield return new WaitForSeconds(4.5f / (3f + speed));
        Transform a13 = enemy5.Spawn().transform;
        a13.localPosition = new Vector3(12.8f, 0.84f, -0.55f);
        // The only link to the next wave: every random wave ends by calling ChooseWave, so without
        // this call spawning would stop after this wave.
        ChooseWave();  
    }
    IEnumerator MyStep2()
    {
        // Gaps total 22.5 / (3 + speed), which is 7.5 seconds at speed 0.
        yield return new WaitForSeconds(4.5f/(3f+speed));
        Transform a1 = addbleed.Spawn().transform;
        a1.localPosition = new Vector3(12.8f, 3.8f, -0.55f);
        yield return new WaitForSeconds(1.5f / (3f + speed));
        Transform a2 = enemy6.Spawn().transform;
        a2.localPosition = new Vector3(12.8f, 2f, -0.55f);
        yield return new WaitForSeconds(4.5f / (3f + speed));
        Transform a3 = enemy5.Spawn().transform;
        a3.localPosition = new Vector3(12.8f, 0.84f, -0.55f);

        yield return new WaitForSeconds(3f / (3f + speed));
        Transform a4 = enemy2.Spawn().transform;
        a4.localPosition = new Vector3(12.8f, 5.5f, -0.55f);
        Transform a5 = addbleed.Spawn().transform;
        a5.localPosition = new Vector3(12.8f, 1.4f, -0.55f);

        yield return new WaitForSeconds(3f / (3f + speed));
        Transform a6 = enemy5.Spawn().transform;
        a6.localPosition = new Vector3(12.8f, 0.84f, -0.55f);
        
        yield return new WaitForSeconds(3f / (3f + speed));
        Transform a7 = enemy7.Spawn().transform;
        a7.localPosition = new Vector3(12.8f, 2f, -0.55f);
        
        yield return new WaitForSeconds(1.5f / (3f + speed));
        Transform a8 = addbleed.Spawn().transform;
        a8.localPosition = new Vector3(12.8f, 4.5f, -0.55f);
        
        yield return new WaitForSeconds(1.5f / (3f + speed));
        Transform a9 = enemy10.Spawn().transform;
        a9.localPosition = new Vector3(12.8f, 0.75f, -0.55f);
        ChooseWave();
    }
    IEnumerator MyStep3()
    {
        // Gaps total 30 / (3 + speed), which is 10 seconds at speed 0; several steps spawn two or
        // three objects in the same frame.
        yield return new WaitForSeconds(6f / (3f + speed));
        Transform a1 = enemy3.Spawn().transform;
        a1.localPosition = new Vector3(12.8f, 0.65f, -0.53f);
        Transform a2 = addbleed.Spawn().transform;
        a2.localPosition = new Vector3(12.8f, 3.1f, -0.55f);
        Transform a3 = enemy6.Spawn().transform;
        a3.localPosition = new Vector3(12.8f, 4f, -0.55f);

        yield return new WaitForSeconds(6f / (3f + speed));
        Transform a4 = enemy7.Spawn().transform;
        a4.localPosition = new Vector3(12.8f, 2f, -0.55f);
        
        yield return new WaitForSeconds(3f / (3f + speed));
        Transform a5 = enemy6.Spawn().transform;
        a5.localPosition = new Vector3(12.8f, 4f, -0.55f);
        Transform a6 = enemy9.Spawn().transform;
        a6.localPosition = new Vector3(11.8f, 1.3f, -0.55f);

        yield return new WaitForSeconds(3f / (3f + speed));
        Transform a7 = enemy7.Spawn().transform;
        a7.localPosition = new Vector3(12.8f, 4f, -0.55f);
        
        yield return new WaitForSeconds(3f / (3f + speed));
        Transform a8 = enemy6.Spawn().transform;
        a8.localPosition = new Vector3(12.8f, 3f, -0.55f);
        
        yield return new WaitForSeconds(3f / (3f + speed));
        Transform a9 = enemy7.Spawn().transform;
        a9.localPosition = new Vector3(12.8f, 3f, -0.55f);
        Transform a10 = enemy9.Spawn().transform;
        a10.localPosition = new Vector3(11.8f, 1.3f, -0.55f);

        yield return new WaitForSeconds(3f / (3f + speed));
        Transform a11 = enemy6.Spawn().transform;
        a11.localPosition = new Vector3(12.8f, 2f, -0.55f);
       
        yield return new WaitForSeconds(3f / (3f + speed));
        Transform a12 = enemy5.Spawn().transform;
        a12.localPosition = new Vector3(12.8f, 0.84f, -0.55f);
        Transform a13 = addbleed.Spawn().transform;
        a13.localPosition = new Vector3(12.8f, 4.5f, -0.55f);
        ChooseWave();
    }
    IEnumerator MyStep4()
    {
        // Gaps total 24 / (3 + speed), which is 8 seconds at speed 0, and the wave spawns enemy8
        // six times at heights 1.6, 3, 2, 4, 3 and 1.6.
        yield return new WaitForSeconds(9f/(3f+speed));
        Transform a1 = enemy8.Spawn().transform;
        a1.localPosition = new Vector3(12.8f, 1.6f, -0.55f);
        Transform a2 = addbleed.Spawn().transform;
        a2.localPosition = new Vector3(12.8f, 4f, -0.55f);

        yield return new WaitForSeconds(2.4f / (3f + speed));
        Transform a3 = enemy8.Spawn().transform;
        a3.localPosition = new Vector3(12.8f, 3f, -0.55f);

        yield return new WaitForSeconds(2.4f / (3f + speed));
        Transform a4 = addbleed.Spawn().transform;
        a4.localPosition = new Vector3(12.8f, 1.4f, -0.55f);
        Transform a5 = enemy8.Spawn().transform;
        a5.localPosition = new Vector3(12.8f, 2f, -0.55f);

        yield return new WaitForSeconds(2.4f / (3f + speed));
        Transform a6 = enemy8.Spawn().transform;
        a6.localPosition = new Vector3(12.8f, 4f, -0.55f);

        yield return new WaitForSeconds(2.4f / (3f + speed));
        Transform a7 = addbleed.Spawn().transform;
        a7.localPosition = new Vector3(12.8f,3f, -0.55f);
        Transform a8 = enemy8.Spawn().transform;
        a8.localPosition = new Vector3(12.8f, 3f, -0.55f);

        yield return new WaitForSeconds(2.4f / (3f + speed));
        Transform a9 = enemy8.Spawn().transform;
        a9.localPosition = new Vector3(12.8f, 1.6f, -0.55f);
        Transform a10 = enemy2.Spawn().transform;
        a10.localPosition = new Vector3(12.8f, 5.5f, -0.55f);

        yield return new WaitForSeconds(3f / (3f + speed));
        Transform a11 = enemy5.Spawn().transform;
        a11.localPosition = new Vector3(12.8f, 0.84f, -0.55f);
        Transform a12 = addbleed.Spawn().transform;
        a12.localPosition = new Vector3(12.8f, 1.4f, -0.55f);
        ChooseWave();
    }
    IEnumerator MyStep5()
    {
        // Gaps total 21 / (3 + speed), which is 7 seconds at speed 0, the shortest of the random
        // waves.
        yield return new WaitForSeconds(3f/(3f+speed));
        Transform a1 = enemy9.Spawn().transform;
        a1.localPosition = new Vector3(12.8f, 1.3f, -0.55f);

        yield return new WaitForSeconds(4.5f / (3f + speed));
        Transform a2 = enemy3.Spawn().transform;
        a2.localPosition = new Vector3(12.8f, 0.65f, -0.53f);
        Transform a3 = addbleed.Spawn().transform;
        a3.localPosition = new Vector3(12.8f, 3.1f, -0.55f);
        Transform a6 = enemy6.Spawn().transform;
        a6.localPosition = new Vector3(12.8f, 4f, -0.55f);

        yield return new WaitForSeconds(4.5f / (3f + speed));
        Transform a4 = addbleed.Spawn().transform;
        a4.localPosition = new Vector3(12.8f, 4.5f, -0.55f);
        Transform a5 = enemy9.Spawn().transform;
        a5.localPosition = new Vector3(12.8f, 1.3f, -0.55f);

        yield return new WaitForSeconds(3f / (3f + speed));
        Transform a7 = enemy2.Spawn().transform;
        a7.localPosition = new Vector3(12.8f, 5.5f, -0.55f);

        yield return new WaitForSeconds(4.5f / (3f + speed));
        Transform a8 = enemy10.Spawn().transform;
        a8.localPosition = new Vector3(12.8f, 0.75f, -0.55f);

        yield return new WaitForSeconds(1.5f / (3f + speed));
        Transform a9 = addbleed.Spawn().transform;
        a9.localPosition = new Vector3(12.8f, 1.4f, -0.55f);
        ChooseWave();
    }
    /// <summary>
    /// Checked every frame. Once Blood.bleed is at or below 0, all wave coroutines are stopped by
    /// name on every frame. This also catches a wave that ChooseWave, or wavesStarted, starts in the same
    /// frame.
    /// </summary>
    void Update()
    {
        // StopCoroutine with a name affects only coroutines started with that same name string,
        // which is how all waves here are started. Step and Step1 are not in this list, so the
        // tutorial and its fade keep running.
        if (Blood.bleed<=0)
        {
            StopCoroutine("MyStep");
            StopCoroutine("MyStep1");
            StopCoroutine("MyStep2");
            StopCoroutine("MyStep3");
            StopCoroutine("MyStep4");
            StopCoroutine("MyStep5");
        }
             
        // Runs even after health is gone. If wavesStarted is set to false then, MyStep1 starts here and is
        // stopped again on the next frame.
        if (wavesStarted == false)
        {
            // This starts a new chain beside any wave already running; nothing here stops the
            // existing chain, so two chains can then spawn in parallel.
            StartCoroutine("MyStep1");
            wavesStarted = true;
        }

        // Any left click while a hint is up unfreezes time and hides the background; the next hint
        // pause sets timeScale to 0 and shows guideBg again.
        if (Input.GetMouseButtonDown(0) && guidePaused==true)
        {
            Time.timeScale = 1;
            guideBg.gameObject.SetActive(false);
        }
    }
}
