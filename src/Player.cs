/*
 * Runs the chick character. A tap makes it jump, enemy hits cost blood and briefly block jumping,
 * and pickups add blood. It also tracks three goals saved in PlayerPrefs: a blood-pickup count, a
 * near-miss count, and a best score to beat. Start loads the counters and targets, seeding
 * defaults when they are zero. Every frame, Update redraws the goal cubes and texts. When all
 * three goals are met in the same frame, it resets the counters, raises the targets and advances
 * MyAchieve, which Score reads to choose its bonus.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Player : MonoBehaviour {
	private tk2dSpriteAnimator anim;
	private bool isGrounded;		//	地面に接触しているかどうか
	private bool canJump;

	public Vector3 Victory;
	public ParticleSystem bleed;
	/// <summary>
	/// Copied from transform.localPosition at the start of each Update, so readers get the position
	/// from the current or previous frame.
	/// </summary>
	public static Vector3 PlayerPosition;	//	プレイヤーの位置を返す
	public tk2dTextMesh target1;			//	ターゲットを表示するテキスト
	public tk2dTextMesh blood;				//	血液量を表示するテキスト
	public tk2dTextMesh target2;			//	同上
	public tk2dTextMesh nearmiss;
	public tk2dTextMesh target3;
	public tk2dTextMesh score;				//　スコア
	float scoretarget;
	float bestscore;		//　ハイスコア
	
	/// <summary>
	/// Public and static, so code outside this class can raise it. Start loads it from "Target2",
	/// and Update sets it back to 0 when all goals are met.
	/// </summary>
	public static int nearmisscount;
	int nearmisstarget;				//　　目標回数
	int bloodcount;
	int bloodtarget;
	public tk2dSprite cube1;
	public tk2dSprite cube2;	//	テキストの後ろにある黒いやつ
	public tk2dSprite cube3;
	public tk2dSprite achieve;	//	アチーブしたときのためのスプライト
	public ParticleSystem chickbleed1;	//	ヒヨコの噴水出血エフェクト
	public ParticleSystem chickbleed2;	//	ヒヨコの噴水出血エフェクト
	
	// Use this for initialization
	void Start () {
		isGrounded = true;
		canJump = true;
		anim=GetComponent<tk2dSpriteAnimator>() ;
		// Update turns the collider off once Blood.bleed reaches zero, so it is switched back on
		// here.
		collider.enabled=true;



		// GetInt returns 0 for a missing key, so zero counts as unset and is seeded with 25. A
		// saved target of 0 is seeded the same way.
		if(PlayerPrefs.GetInt("Bleed") == 0){		//　出血量を達成するとターゲットが上がっていく
			PlayerPrefs.SetInt("Bleed",25);
		}
		if(PlayerPrefs.GetInt("NearMiss") == 0){	//　ニアミスも
			PlayerPrefs.SetInt("NearMiss",25);
		}
		if(PlayerPrefs.GetFloat("Target3") == 0){	//　スコアいつ集も達成するとターゲットが上がっていく
			PlayerPrefs.SetFloat("Target3",300);
		}
		// MyAchieve picks the achievement sprite: 0 or 2 gives blood_drop, 1 or 4 gives
		// blooduseable, 3 or 5 gives plus50, and 6 or 7 gives plus100. Values above 7 leave the
		// sprite as it is. Update repeats the same mapping.
		if(PlayerPrefs.GetInt("MyAchieve") == 0 || PlayerPrefs.GetInt("MyAchieve") == 2){		//　アチーブのスプライトを２種類から４種類に増やした
			achieve.SetSprite("blood_drop-sheet0");
		}
		if(PlayerPrefs.GetInt("MyAchieve") == 1 || PlayerPrefs.GetInt("MyAchieve") == 4){
			achieve.SetSprite("blooduseable-sheet0");
		}
		if(PlayerPrefs.GetInt("MyAchieve") == 3 || PlayerPrefs.GetInt("MyAchieve") == 5){
			achieve.SetSprite("plus50-sheet0");
		}
		if(PlayerPrefs.GetInt("MyAchieve") == 6 || PlayerPrefs.GetInt("MyAchieve") == 7){
			achieve.SetSprite("plus100-sheet0");
		}
		// "Target1" and "Target2" hold progress counts, while "Bleed" and "NearMiss" hold their
		// targets. "Target3" is the score goal, compared against BestScore.
		bloodcount = PlayerPrefs.GetInt("Target1");
		bloodtarget = PlayerPrefs.GetInt("Bleed");
		nearmisscount = PlayerPrefs.GetInt("Target2");//　基本数をセーブされた値までのばす
		nearmisstarget = PlayerPrefs.GetInt("NearMiss");//　基本数をセーブされた値までのばす
		scoretarget = PlayerPrefs.GetFloat("Target3");
		bestscore = PlayerPrefs.GetFloat("BestScore");
		target3.text=PlayerPrefs.GetFloat("BestScore").ToString("f0");
		
		
		
		Sound.Instance.MainGameSound();
	}
	
	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.tag == "Ground"){
			anim.Play("ChickWalk");
			isGrounded = true;
		}
	}
	
	void OnTriggerEnter(Collider collision){
		// An enemy hit counts only while Blood.isCollider is true. It launches the chick upward at
		// 6, takes 7 blood, swaps the fountain effect for 0.4 s via MyStep1, and blocks jumps for
		// 0.5 s via MyStep3.
		if(collision.gameObject.tag == "Enemy" && Blood.isCollider){
			anim.Stop();
			anim.Play("Chick");
			rigidbody.velocity = new Vector3(0, 6, 0);
			Blood.bleed-=7;
			#region　ヒヨコの噴水出血のエフェクトを切り替えるコルーチン
			chickbleed1.gameObject.SetActive(false);
			chickbleed2.gameObject.SetActive(true);
			StartCoroutine("MyStep1");
			#endregion
			canJump = false;
			StartCoroutine("MyStep3");
			Sound.Instance.HardHitSound();
		}
		if(collision.gameObject.tag == "Enemy2" && Blood.isCollider){
			anim.Stop();
			anim.Play("Chick1");
			rigidbody.velocity = new Vector3(0, 6, 0);
			Blood.bleed -= 7;
			canJump = false;
			StartCoroutine("MyStep3");
			Sound.Instance.ElectricSound();
		}
		// Each pickup adds 7 blood. The counter rises only until it reaches the target, and it is
		// saved at once so progress survives a restart.
		if(collision.gameObject.tag == "Addbleed"){
			Blood.bleed +=7;
			if(bloodcount<bloodtarget){
				bloodcount++;
				PlayerPrefs.SetInt("Target1",bloodcount);
				Sound.Instance.BloodPickUpSound();
			}
		}
	}
	
	#region private IEnumerator methods コルーチン
	private IEnumerator MyStep3(){
		yield return new WaitForSeconds(0.5f);
		canJump=true;
	}

	private IEnumerator MyStep1(){//	ヒヨコの噴水出血のエフェクトを切り替えるコルーチン
		yield return new WaitForSeconds(0.4f);
		chickbleed1.gameObject.SetActive(true);
		chickbleed2.gameObject.SetActive(false);
		StopCoroutine("MyStep1");
	}
	
	/// <summary>
	/// Started by a ground jump. For 0.2 s isGrounded stays true, so taps still make ground jumps;
	/// after that they become air jumps until a Ground collision sets it back to true.
	/// </summary>
	private IEnumerator MyStep(){
		yield return new WaitForSeconds(0.2f);
		isGrounded = false;
	}
	#endregion
	
	
	// Update is called once per frame
	void Update () {
		#region    プレイヤーの位置を参照する
		PlayerPosition = transform.localPosition;
		#endregion
		// Forcing zero rotation every frame keeps physics from tilting the sprite.
		transform.eulerAngles = new Vector3(0,0,0);
		if(Blood.bleed<=0){
			anim.Play("ChickOver");
			collider.enabled=false;
		}
		if(Input.GetKey(KeyCode.Escape)){
			Application.Quit();
		}
		// Both jump branches set upward velocity to 5.5. The second branch allows an air jump on
		// every tap while canJump holds and blood remains.
		if(Input.GetMouseButtonDown(0)&&isGrounded&&Blood.bleed>0&&canJump){
			rigidbody.velocity = new Vector3(0,5.5f,0);
			anim.Play("ChickJumpUp");
			StartCoroutine("MyStep");
			Sound.Instance.ChickJumpSound();
		}
		if(Input.GetMouseButtonDown(0)&&!isGrounded&&Blood.bleed>0&&canJump){
			anim.Stop();
			rigidbody.velocity = new Vector3(0,5.5f,0);
			anim.Play("ChickJump");
			Sound.Instance.ChickJumpSound();
		}
		#region //　黒いキューブに数値を表示する　条件が達成できてないとその状態で表示する
		// Each cube shows sheet1 when its goal is met and sheet0 otherwise; paired checks below
		// cover the opposite case.
		if(bloodcount>=bloodtarget){
			cube1.SetSprite("a1-sheet1");
		}
		if(nearmisscount>=nearmisstarget){
			cube2.SetSprite("a1-sheet1");
		}
		if(scoretarget<=bestscore){
			cube3.SetSprite("a1-sheet1");
		}
		if(bloodcount<bloodtarget){
			cube1.SetSprite("a1-sheet0");
		}
		if(nearmisscount<nearmisstarget){
			cube2.SetSprite("a1-sheet0");
		}
		if(scoretarget>bestscore){
			cube3.SetSprite("a1-sheet0");
		}
		#endregion
		// Example: with targets 25, 25 and 300 all met, the counters go to 0 and the targets
		// become 75, 75 and 800. Since 0 is below 75 afterwards, the block does not run again on
		// the next frame.
		if(bloodcount>=bloodtarget&&nearmisscount>=nearmisstarget&&scoretarget<=bestscore){
			#region //　目標を設定する
			PlayerPrefs.SetInt("Target1",0);
			bloodcount=PlayerPrefs.GetInt("Target1");
			
			PlayerPrefs.SetInt("Bleed",bloodtarget+50);
			bloodtarget = PlayerPrefs.GetInt("Bleed");
			
			PlayerPrefs.SetInt("Target2",0);
			nearmisscount=PlayerPrefs.GetInt("Target2");
			
			PlayerPrefs.SetInt("NearMiss",nearmisstarget+50);
			nearmisstarget = PlayerPrefs.GetInt("NearMiss");
			
			PlayerPrefs.SetFloat("Target3",scoretarget+500);
			scoretarget = PlayerPrefs.GetFloat("Target3");
			#endregion
			// Stepped by one on each completion. Score maps the same value to a score bonus.
			PlayerPrefs.SetInt("MyAchieve",PlayerPrefs.GetInt("MyAchieve")+1);	//　アチーブのスプライトを２種類から４種類に増やした
			if(PlayerPrefs.GetInt("MyAchieve") == 0 || PlayerPrefs.GetInt("MyAchieve") == 2){
				achieve.SetSprite("blood_drop-sheet0");
			}
			if(PlayerPrefs.GetInt("MyAchieve") == 1 || PlayerPrefs.GetInt("MyAchieve") == 4){
				achieve.SetSprite("blooduseable-sheet0");
			}
			if(PlayerPrefs.GetInt("MyAchieve") == 3 || PlayerPrefs.GetInt("MyAchieve") == 5){
				achieve.SetSprite("plus50-sheet0");
			}
			if(PlayerPrefs.GetInt("MyAchieve") == 6 || PlayerPrefs.GetInt("MyAchieve") == 7){
				achieve.SetSprite("plus100-sheet0");
			}
			Sound.Instance.SoundSource2.Stop();
			Sound.Instance.AchieveSound();
		}
		// Targets are shown alone and as "count/target", rewritten every frame.
		blood.text=bloodtarget.ToString();
		target1.text=bloodcount.ToString()+"/"+bloodtarget.ToString();
		nearmiss.text=nearmisstarget.ToString();
		target2.text=nearmisscount.ToString()+"/"+nearmisstarget.ToString();
		score.text=scoretarget.ToString("f0");
	}
}
