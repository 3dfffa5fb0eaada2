/*
 * Keeps one sound object alive across scene loads: Awake stores the first instance and destroys
 * any later copy. Start adds an AudioSource for looping music only when "Music" is 0 and plays it
 * only when "BackSound" is 0. It always adds a second source for the button clip, which
 * Play_FxSound plays only when "FX" is 0.
 */
using UnityEngine;

[System.Serializable]
public class Sound : MonoBehaviour {
	[System.NonSerialized]
	private static Sound instance;
	float originalWidth=1024;
	float originalHeight=768;
	Vector3 scale ;
	public AudioClip backGround_Music;
	public AudioClip button_Sound;
	private AudioSource backGround;
	private AudioSource button;
	public static Sound GetInstance(){
		return instance;
	}
	public virtual void Awake()
	{
		if( instance != null && instance != this ) {
			//your doing a second instance so "SELF DESTRUCT"
			Destroy( gameObject ); 
		} else {
			//your sound engine is new so DontDestroyOnLoad it (and turn it into a singleton)
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}
	public virtual void Start(){
		Set_BackGround();
		Set_Audio();

	}
	public virtual void Update(){
	}
	public virtual void Set_BackGround(){
		if(PlayerPrefs.GetInt("Music")==0){
			backGround = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
			backGround.loop = true;
			backGround.clip = backGround_Music;
			backGround.volume = 1;
			if(PlayerPrefs.GetInt("BackSound")==0)
			backGround.Play();
		}



	}
	public virtual void OnGUI(){
		scale.x=Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z=1;
		Matrix4x4 svMat=GUI.matrix;
		GUI.matrix= Matrix4x4.TRS(Vector3.zero, Quaternion.identity,scale);
		GUI.matrix = svMat;
	
	}
	/// <summary>
	/// Uses backGround directly, so it needs Set_BackGround to have created it, which happens only
	/// when Music was 0 at Start.
	/// </summary>
	public virtual void Play_BackGround(){
		backGround.Play();
	}
	public virtual void Stop_Background(){
		backGround.Stop();
	}
	public virtual void Set_Audio(){
		button = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		button.loop = false;
		button.clip = button_Sound;
		button.volume = 1;

	}
	public virtual void Play_FxSound(){
		if(PlayerPrefs.GetInt("FX")==0)button.Play();
	}
}
