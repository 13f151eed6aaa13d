/*
 * Central audio and near-miss text controller, reached through the static Instance set in Awake.
 * Awake creates four AudioSources: source 1 loops the menu music, source 3 loops the game music,
 * source 2 is shared by most one-shot effects, and source 4 plays only the achievement clip.
 * Effect methods play only when the MySound preference equals 1, while the two music methods
 * ignore it. NearMiss shows the text at full opacity and Update fades it out frame by frame.
 */
using UnityEngine;

public class Sound : MonoBehaviour {

	public static Sound Instance;			//单例
	
	public tk2dSprite nearmisstext;			//字


	public AudioSource SoundSource1;	//开始
	public AudioSource SoundSource2;	//普通
	public AudioSource SoundSource3; 	//游戏背景
	public AudioSource SoundSource4;	//成就
	
	public AudioClip StartMusic;			//开始背景声音
	public AudioClip ClickMusic;			//点击按钮声音

	public AudioClip ChickJumpMusic;		//主角跳
	public AudioClip MainGameMusic;			//游戏背景
	public AudioClip NearMissMusic;			//近身物体声音
	public AudioClip ElectricMusic;			//碰电
	public AudioClip HardHitMusic;			//碰撞
	public AudioClip EndMusic;				//鸡死了
	public AudioClip AchieveMusic;			//成就
	public AudioClip BloodPickUpMusic;		//拾取声音

	void Awake()
	 {
	
		// Callers use Instance from their own Start, so this assignment must happen first; a
		// second Sound object would overwrite it.
		Instance = this;
	
		// Sources are added at runtime, so the public source fields are overwritten here whatever
		// the Inspector held.
		SoundSource1 = gameObject.AddComponent <AudioSource>();
		SoundSource2 = gameObject.AddComponent <AudioSource>();
		SoundSource3 = gameObject.AddComponent <AudioSource>();
		SoundSource4 = gameObject.AddComponent <AudioSource>();

		
	 }
	void Start()
	{
		
		nearmisstext.color = new Color(1, 1, 1, 0);	
		
}


	public void StartSound() {
	
		SoundSource1.clip = StartMusic;
		SoundSource1.volume = 0.5f;
		SoundSource1.loop = true;
		SoundSource1.Play();
	}
	public void ClickSound() {
		if(PlayerPrefs.GetInt("MySound")==1){
		// Because effects share SoundSource2, starting one swaps the clip and cuts off any effect
		// still playing.
		SoundSource2.clip = ClickMusic;
		SoundSource2.volume = 1;
		SoundSource2.loop = false;
		SoundSource2.Play();}
	}
	public void ChickJumpSound() {
		if(PlayerPrefs.GetInt("MySound")==1){
		SoundSource2.clip = ChickJumpMusic;
		SoundSource2.volume = 1;
		SoundSource2.loop = false;
		SoundSource2.Play();}
	}
	public void  MainGameSound() {
	
		SoundSource3.clip = MainGameMusic;
		SoundSource3.volume = 0.5f;
		SoundSource3.loop = true;
		SoundSource3.Play();
	}
	public void NearMissSound() {
		if(PlayerPrefs.GetInt("MySound")==1){
		SoundSource2.clip = NearMissMusic;
		SoundSource2.volume = 1;
		SoundSource2.loop = false;
		SoundSource2.Play();}
	}
	public void ElectricSound() {
		if(PlayerPrefs.GetInt("MySound")==1){
		SoundSource2.clip = ElectricMusic;
		SoundSource2.volume = 1;
		SoundSource2.loop = false;
		SoundSource2.Play();}
	}
	public void HardHitSound() {
		if(PlayerPrefs.GetInt("MySound")==1){
		SoundSource2.clip = HardHitMusic;
		SoundSource2.volume = 1;
		SoundSource2.loop = false;
		SoundSource2.Play();}
	}
	public void EndSound() {
		if(PlayerPrefs.GetInt("MySound")==1){
		SoundSource2.clip = EndMusic;
		SoundSource2.volume = 1;
		SoundSource2.loop = false;
		SoundSource2.Play();}
	}
	public void AchieveSound() {
		if(PlayerPrefs.GetInt("MySound")==1){
		// Achievements use their own source, so they can overlap a jump or hit effect instead of
		// cutting it off.
		SoundSource4.clip = AchieveMusic;
		SoundSource4.volume = 1;
		SoundSource4.loop = false;
		SoundSource4.Play();}
	}
	public void BloodPickUpSound() {
		if(PlayerPrefs.GetInt("MySound")==1){
		SoundSource2.clip = BloodPickUpMusic;
		SoundSource2.volume = 1;
		SoundSource2.loop = false;
		SoundSource2.Play();}
	}
	
	float alpha;
	bool isIdle = true;
	
	/// <summary>
	/// Each call restarts the fade from full opacity, even if an earlier fade is still running.
	/// </summary>
	public void NearMiss()
	{
		alpha=1f;
		nearmisstext.color = new Color(1, 1, 1,1);	
		isIdle=false;
		
	}
	
	void Update()
	{
			// Alpha drops 0.04 per frame, so from 1 it takes about 25 frames to reach zero, at a
			// speed tied to frame rate.
			if(isIdle == false && alpha >= 0)
			{
				nearmisstext.color = new Color(1, 1, 1, alpha);	
				alpha-=0.04f;
			}
			// alpha starts at 0, so this keeps the text hidden until the first near miss.
			if(alpha <=0)
			{
				nearmisstext.color = new Color(1, 1, 1, 0);	
			}
		
	}
	
}
