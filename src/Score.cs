/*
 * Computes the running score each frame from the time since Start, the shared EnemyTurnUp.speed,
 * an achievement bonus multiplier, the static score points and carriedScore, and shows the
 * distance in metres. When Blood.bleed drops below zero, it keeps the score and stores it as
 * BestScore if it is higher, setting Blood.isNewRecord.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	public static int score;	//　取得した距離(最終スコア)
	public static float startTime;	
	tk2dTextMesh text;
	public tk2dTextMesh bestscore;
	public tk2dTextMesh score1;
	public tk2dTextMesh bestscore1;
	public tk2dTextMesh meter;
	float currentScore;
	float carriedScore;
	float bonus;
	
	// Use this for initialization
	void Start () {
		#region //　変数の設定
		carriedScore=0;
		text = GetComponent<tk2dTextMesh>();
		score = 0;
		startTime=Time.time;
		bestscore.text=PlayerPrefs.GetFloat("BestScore").ToString("f0");
		currentScore=0;
		// MyAchieve tiers: 0–3 give 0, 4–5 give 0.5, 6 gives 1.5, 7 gives 3, and 8 or more give 5.
		if(PlayerPrefs.GetInt("MyAchieve") < 4){
			bonus=0;
		}
		else if(PlayerPrefs.GetInt("MyAchieve") < 6){
			bonus=0.5f;
		}
		else if(PlayerPrefs.GetInt("MyAchieve") < 7){
			bonus=1.5f;
		}
		else if(PlayerPrefs.GetInt("MyAchieve") < 8){
			bonus=3;
		}
		else{
			bonus=5;
		}
		#endregion
	}
	
	// Update is called once per frame
	void Update () {
		if(Blood.bleed>0){
			// Example: speed 2, 10 s elapsed, bonus 0.5 gives 5 × 10 × 2.5 = 125, plus score and
			// carriedScore. The meter shows 50m.
			currentScore = (3+EnemyTurnUp.speed)*(Time.time-startTime)*(bonus+2) + score + carriedScore;
			meter.text=((3+EnemyTurnUp.speed)*(Time.time-startTime)).ToString("f0")+"m";
			text.text = currentScore.ToString("f0");
		}
		if(Blood.bleed<0){
			carriedScore=currentScore;
			if(PlayerPrefs.GetFloat("BestScore") < currentScore){
				PlayerPrefs.SetFloat("BestScore",currentScore);
				Blood.isNewRecord=true;
			}
			bestscore1.text=PlayerPrefs.GetFloat("BestScore").ToString("f0");
			score1.text = text.text;
		}
	}
}
