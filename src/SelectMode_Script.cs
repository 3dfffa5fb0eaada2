/*
 * Draws the day or night choice, scaled from a 1024 by 768 layout. Day stores 0 under "night" and
 * loads scene "mission", night stores 1 and loads "mission_N", and back returns to "mainmenu".
 * Click sounds play only when "FX" is 0.
 */
using UnityEngine;

[System.Serializable]
public class SelectMode_Script : MonoBehaviour {
	float originalWidth=1024;
	float originalHeight=768;
	Vector3 scale ;
	public Texture bgTexture;
	public Texture selectTexture;
	public GUIStyle dayTexture;
	public GUIStyle nightTexture;
	private bool night = false;
	Sound sound ;
	
	public GUIStyle backButton;

	public virtual void Start () {
		sound = (Sound)GameObject.FindObjectOfType(typeof(Sound));
	}
	
	public virtual void OnGUI(){
		scale.x=Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z=1;
		Matrix4x4 svMat=GUI.matrix;
		GUI.matrix= Matrix4x4.TRS(Vector3.zero, Quaternion.identity,scale);
		// The background covers the whole reference area, so after scaling it fills the screen.
		GUI.DrawTexture(new Rect(0,0,originalWidth,originalHeight),bgTexture);
		GUI.DrawTexture(new Rect((originalWidth - 506)/2,75,526,75),selectTexture);
		if(GUI.Button(new Rect(140,230,335,400),string.Empty,dayTexture)){
             SendMessage("AdMessageBtn");
             // Only the sound call is conditional; the preference write and the scene load always
             // follow a day click.
             if(PlayerPrefs.GetInt("FX")==0)
				sound.SendMessage("Play_FxSound");
			night = true;
			PlayerPrefs.SetInt("night", 0);
			Application.LoadLevel("mission");
		}
		if(GUI.Button(new Rect(originalWidth-460,230,335,400),string.Empty,nightTexture)){
            SendMessage("AdMessageBtn");
            if(PlayerPrefs.GetInt("FX")==0)
				sound.SendMessage("Play_FxSound");
			night = false;
			PlayerPrefs.SetInt("night", 1);
			Application.LoadLevel("mission_N");
		}
		// The back button returns to the main menu.
		if(GUI.Button(new Rect(10,620,124,95),string.Empty,backButton)){
			if(PlayerPrefs.GetInt("FX")==0)
			sound.SendMessage("Play_FxSound");
			Application.LoadLevel("mainmenu");
		}
		GUI.matrix = svMat;
	
	} 
}
