/*
 * Draws the mission picker, scaled from a 1024 by 768 layout, around the static
 * Main_Menu.missionNumber, whose range depends on Main_Menu.Start having set TOTALMISSIONS.
 * Previous and next step the number between 1 and TOTALMISSIONS+1, and that extra value shows a
 * coming-soon label in place of the play button. Play saves the number as "SelectMission" and
 * loads the scene named "Level" plus that number.
 */
using UnityEngine;

[System.Serializable]
public class MissionSelection : MonoBehaviour {
	float originalWidth=1024;
	float originalHeight=768;
	Vector3 scale ;
	Sound sound;
    public GUIStyle comingSoom;
	public Texture selectTexture;
	public Texture lockedTexture;
	public GUIStyle backButton;
	public GUIStyle next;
	public GUIStyle previous;
	public GUIStyle playLevel;
	public AudioClip buttonSound;
	public GameObject[] birds ;
	public virtual void Awake () {
		sound = (Sound)GameObject.FindObjectOfType(typeof(Sound));
	}
	public virtual void OnGUI(){
		Debug.Log("Music :" + PlayerPrefs.GetInt("Music") + "Sound :" + PlayerPrefs.GetInt("FX"));
		scale.x=Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z=1;
		Matrix4x4 svMat=GUI.matrix;
		GUI.matrix= Matrix4x4.TRS(Vector3.zero, Quaternion.identity,scale);

		GUI.DrawTexture(new Rect((originalWidth - 506)/2,75,526,75),selectTexture);
		if(GUI.Button(new Rect(10,620,124,95),string.Empty,backButton)){
			SendMessage("AdMessageBtn");
            // The if without braces covers only the sound call, so the main menu loads whether or
            // not FX is 0.
            if(PlayerPrefs.GetInt("FX")==0)
                sound.SendMessage("Play_FxSound");
				Application.LoadLevel("mainmenu");
		}
		if(Main_Menu.missionNumber > 1){
			if(GUI.Button(new Rect(50,310,64,78),string.Empty,previous)){
				SendMessage("AdMessageBtn");
				if(Main_Menu.missionNumber > 0){
                     if(PlayerPrefs.GetInt("FX")==0)
					sound.SendMessage("Play_FxSound");
					Main_Menu.missionNumber--;
             
				}
			}
		}
		// Next stays available while the number is at most TOTALMISSIONS, so with 4 missions it
		// can reach 5.
		if(Main_Menu.missionNumber < Main_Menu.TOTALMISSIONS+1){
			if(GUI.Button(new Rect(originalWidth-125,310,64,78),string.Empty,next)){
				SendMessage("AdMessageBtn");
				if(Main_Menu.missionNumber > 0 && Main_Menu.missionNumber < Main_Menu.TOTALMISSIONS+1){
             if(PlayerPrefs.GetInt("FX")==0)
					sound.SendMessage("Play_FxSound");
					Main_Menu.missionNumber++;
				}
			}
		}
		if(Main_Menu.missionNumber < Main_Menu.TOTALMISSIONS+1){
			if(GUI.Button(new Rect(originalWidth -260,630,200,78),string.Empty,playLevel)){
				SendMessage("AdMessageBtn");
             if(PlayerPrefs.GetInt("FX")==0)
				sound.SendMessage("Play_FxSound");
				// Saved before the scene load so that the new scene's scripts read the chosen
				// mission from PlayerPrefs.
				PlayerPrefs.SetInt("SelectMission",Main_Menu.missionNumber);
				Debug.Log("SelectMission" + Main_Menu.missionNumber);
				Loader();
				Application.LoadLevel("Level"+Main_Menu.missionNumber);
			}
		}
        if(Main_Menu.missionNumber == Main_Menu.TOTALMISSIONS+1){
            GUI.Label(new Rect((originalWidth-100)/2,(originalHeight-100)/2,100,100),"即将开放 !" ,comingSoom);
        }

		// Needs at least four birds; the one at missionNumber-1 is shown, so mission 3 shows
		// birds[2], and at 5 every bird is hidden.
		for(int bird = 0 ; bird < 4 ; bird++){
			if(bird == Main_Menu.missionNumber-1)
					birds[bird].SetActive(true);
			else birds[bird].SetActive(false);
		
		}
		Debug.Log("Birds :" + Main_Menu.missionNumber);	
		GUI.matrix = svMat;
	}
	public virtual void Loader(){
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
}
