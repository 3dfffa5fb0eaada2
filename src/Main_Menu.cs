/*
 * Runs the title screen. Start resets the shared mission number to 1, saves it as "SelectMission"
 * and sets TOTALMISSIONS to 4, and the mission selection screen reads these values later. Update
 * advances the slide-in offsets and a timer. OnGUI draws the logo and the play button, scaled from
 * a 1024 by 768 layout, once 2.5 seconds have passed.
 */
using UnityEngine;

[System.Serializable]
public class Main_Menu : MonoBehaviour {
	float originalWidth=1024;
	float originalHeight=768;
	Vector3 scale ;
	Sound sound;
	public GUIStyle playStyle;
	public GUIStyle musicOnStyle;
	public GUIStyle musicOffStyle;
	public GUIStyle soundOnStyle;
	public GUIStyle soundOffStyle;
	public GUIStyle rateStyle;
	public GUIStyle moreStyle;
	public Texture2D logo ;
	[System.NonSerialized]
	public static int missionNumber;
	float playRight=0;
	float musicRight=0;
	float soundRight=0;
	float rateRight=0;
	public float speed = 1200;
	[System.NonSerialized]
	public static int TOTALMISSIONS;
	[System.NonSerialized]
	public static int TOTAL_LEVELS;
	public float startTime ;

	public virtual void Start () {
		missionNumber=1;
		PlayerPrefs.SetInt("SelectMission",missionNumber);
		TOTALMISSIONS=4;
		sound = (Sound)GameObject.FindObjectOfType(typeof(Sound));

	}
	public virtual void Update () {
		AnimatedButton();
		if (Input.GetKeyDown(KeyCode.Escape)) { Application.Quit(); }
		startTime = startTime + Time.deltaTime;
	}
	public virtual void OnGUI(){
		scale.x=Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z=1;
		Matrix4x4 svMat=GUI.matrix;
		GUI.matrix= Matrix4x4.TRS(Vector3.zero, Quaternion.identity,scale);
		if(startTime >= 2.5f){
			GUI.DrawTexture(new Rect(40,70,400,274),logo);
			// The button's x is 782 minus playRight, so it slides left to 432 as playRight reaches
			// 350.
			if(GUI.Button(new Rect(originalWidth/2+270 -playRight,635,200,72),string.Empty,playStyle)){
				SendMessage("AdMessageBtn");
				sound.SendMessage("Play_FxSound");
				Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator();
				Application.LoadLevel("selectMode");
			}
		}
		GUI.matrix = svMat;
	}
	/// <summary>
	/// Each offset starts growing only after the previous one is held at exactly 350. An overshoot
	/// such as 340 plus 20 is clamped to 350 on the next frame, and the following offset starts
	/// from then.
	/// </summary>
	public virtual void AnimatedButton(){
		if(playRight < 350)playRight = playRight + speed * Time.deltaTime;
		else playRight = 350;
		if(playRight == 350){
			if(musicRight < 350)musicRight = musicRight + speed  * Time.deltaTime;
			else musicRight = 350;
		}
		if(musicRight == 350){
			if(soundRight < 350)soundRight = soundRight + speed  * Time.deltaTime;
			else soundRight = 350;
		}
		if(soundRight == 350){
			if(rateRight < 350)rateRight = rateRight + speed  * Time.deltaTime;
			else rateRight = 350;
		}
	}
}
