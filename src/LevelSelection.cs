/*
 * Draws a scaled level-select screen with Unity's immediate-mode GUI and starts the chosen level.
 * PlayerPrefs key "night" picks one of two key sets and target scenes. Each level from 2 to 8
 * shows either its unlocked style or lockLevel at the same spot, depending on its saved flag for
 * the current Main_Menu.missionNumber. Clicking an unlocked level stores its number under
 * "SelectLevel", shows a loading indicator and loads the game scene. Clicking a locked level sends
 * a per-level message to this GameObject's components.
 */
using UnityEngine;

[System.Serializable]
public class LevelSelection : MonoBehaviour {
	
	/// <summary>
	/// Reference layout size, set in the constructor to 1024 by 768; every Rect below is in these
	/// units and is stretched to the real screen by the GUI matrix.
	/// </summary>
	private float originalWidth;
	private float originalHeight;
	
	/// <summary>
	/// Per-axis stretch rebuilt on every OnGUI call from the current Screen size.
	/// </summary>
	private Vector3 scale;
	
	/// <summary>
	/// Found in Start and used as the target for button sounds and the "AdsBtnClick" message.
	/// </summary>
	private Sound sound;
	
	public Texture bgTexture;
	
	public GUIStyle backButton;
	/// <summary>
	/// One style per level button; level 1 always uses unlockLevel1, while levels 2 to 8 fall back
	/// to lockLevel when their flag is 0.
	/// </summary>
	public GUIStyle unlockLevel1;
	public GUIStyle unlockLevel2;
	public GUIStyle unlockLevel3;
	public GUIStyle unlockLevel4;
	public GUIStyle unlockLevel5;
	public GUIStyle unlockLevel6;
	public GUIStyle unlockLevel7;
	public GUIStyle unlockLevel8;
	public GUIStyle lockLevel;
	public AudioClip buttonSound;
	public LevelSelection() {
		originalWidth = 1024f;
		originalHeight = 768f;
	}
	
	public virtual void Start() {
		// Takes the first active Sound in the scene; the cast yields null if there is none.
		sound = (Sound)Object.FindObjectOfType(typeof(Sound));
	}
	
	public virtual void OnGUI() {
		// Example: a 2048 by 1536 screen gives scale (2, 2, 1), so Rect(72,310,90,98) is drawn at
		// (144,620) with size 180 by 196.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		
		// The previous matrix is kept and restored at the end so other GUI code drawing after this
		// is not stretched.
		Matrix4x4 svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		// Background fills the whole 1024 by 768 reference area, so it covers the screen after
		// scaling.
		GUI.DrawTexture (new Rect(0, 0, originalWidth, originalHeight), bgTexture);
		
		// Logs on every OnGUI call, which Unity can make several times per frame.
		Debug.Log("Selection :" + PlayerPrefs.GetInt("night"));
		
		// GetInt returns 0 for a missing key, so the day set is used until "night" is stored as
		// nonzero.
		if(PlayerPrefs.GetInt("night") == 0)
		{
			// Level 1 is drawn without checking any unlock flag.
			if (GUI.Button (new Rect(72,310,90,98), string.Empty, unlockLevel1)) {
				PlayerPrefs.SetInt("SelectLevel", 1);
				// Button sound plays only while "FX" is 0, which includes the key being unset.
				if(PlayerPrefs.GetInt("FX") == 0)
					sound.SendMessage("Play_FxSound");
				Loader();
				Application.LoadLevel("Game");
				// LoadLevel does not end this method, so this message is still sent in the same
				// call.
				sound.SendMessage("AdsBtnClick");
			}
			// Keys are built as "Level_" + mission + "_" + level, e.g. mission 3, level 2 gives
			// "Level_3_2"; only a stored 1 shows the unlocked button.
			if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_2") == 1) {
				if (GUI.Button (new Rect(345,335,90,98), string.Empty, unlockLevel2)) {
					PlayerPrefs.SetInt("SelectLevel", 2);
					if(PlayerPrefs.GetInt("FX") == 0)
						sound.SendMessage("Play_FxSound");
					Loader();
					Application.LoadLevel("Game");
					sound.SendMessage("AdsBtnClick");
				}
			}
			
			if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_3") == 1) {
				if (GUI.Button (new Rect(400, 550, 90,98), string.Empty, unlockLevel3)) {
					PlayerPrefs.SetInt("SelectLevel", 3);
					if(PlayerPrefs.GetInt("FX") == 0)
						sound.SendMessage("Play_FxSound");
					Loader();
					Application.LoadLevel("Game");
					sound.SendMessage("AdsBtnClick");
				}
			}
			
			if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_4") == 1) {
				// X positions written as originalWidth minus an offset, e.g. 1024 - 520 = 504,
				// still lie in reference units.
				if (GUI.Button (new Rect(originalWidth-520, 365,90,98), string.Empty, unlockLevel4)) {
					PlayerPrefs.SetInt("SelectLevel", 4);
					if(PlayerPrefs.GetInt("FX") == 0)
						sound.SendMessage("Play_FxSound");
					Loader();
					Application.LoadLevel("Game");
					sound.SendMessage("AdsBtnClick");
				}
			}
			
			if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_5") == 1) {
				if (GUI.Button (new Rect(originalWidth-320,280,90,98), string.Empty, unlockLevel5)) {
					PlayerPrefs.SetInt("SelectLevel", 5);
					if(PlayerPrefs.GetInt("FX") == 0)
						sound.SendMessage("Play_FxSound");
					Loader();
					Application.LoadLevel("Game");
					sound.SendMessage("AdsBtnClick");
				}
			}
			
			if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_6") == 1) {
				if (GUI.Button (new Rect(originalWidth-248,130,90,98), string.Empty, unlockLevel6)) {
					PlayerPrefs.SetInt("SelectLevel", 6);
					if(PlayerPrefs.GetInt("FX") == 0)
						sound.SendMessage("Play_FxSound");
					Loader();
					Application.LoadLevel("Game");
					sound.SendMessage("AdsBtnClick");
				}
			}
			
			if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_7") == 1) {
				if (GUI.Button (new Rect(originalWidth-298,450,90,98), string.Empty, unlockLevel7)) {
					PlayerPrefs.SetInt("SelectLevel", 7);
					if(PlayerPrefs.GetInt("FX") == 0)
						sound.SendMessage("Play_FxSound");
					Loader();
					Application.LoadLevel("Game");
					sound.SendMessage("AdsBtnClick");
				}
			}
			
			if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_8") == 1) {
				if (GUI.Button (new Rect(originalWidth-108,330,90,98), string.Empty, unlockLevel8)) {
					PlayerPrefs.SetInt("SelectLevel", 8);
					if(PlayerPrefs.GetInt("FX") == 0)
						sound.SendMessage("Play_FxSound");
					Loader();
					Application.LoadLevel("Game");
					sound.SendMessage("AdsBtnClick");
				}
			}
			
			// This check and the one at the same Rect above are exclusive, so one button at most
			// is drawn per spot; a stored value other than 0 or 1 draws neither.
			if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_2") == 0) {
				if (GUI.Button (new Rect(345,335,90,98), string.Empty, lockLevel)) {
					
					// Goes to every component on this GameObject that has a method of this name;
					// each locked level sends its own name.
					SendMessage("AdVideoLock");
				}
			}
			
			if(PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_3") == 0)
			{
				if (GUI.Button (new Rect(400, 550, 90,98), string.Empty, lockLevel)) {
					SendMessage("AdVideoLock_3");
				}
			}
			
			if(PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_4") == 0)
			{
				if (GUI.Button (new Rect(originalWidth-520, 365,90,98), string.Empty, lockLevel)) {
					SendMessage("AdVideoLock_4");
				}
			}
			
			if(PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_5") == 0)
			{
				if (GUI.Button (new Rect(originalWidth-320,280,90,98), string.Empty, lockLevel)) {
					SendMessage("AdVideoLock_5");
				}
			}
			
			if(PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_6") == 0)
			{
				if (GUI.Button (new Rect(originalWidth-248,130,90,98), string.Empty, lockLevel)) {
					SendMessage("AdVideoLock_6");
				}
			}
			
			if(PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_7") == 0)
			{
				if (GUI.Button (new Rect(originalWidth-298,450,90,98), string.Empty, lockLevel)) {
					SendMessage("AdVideoLock_7");
				}
			}
			
			if(PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_8") == 0)
			{
				if (GUI.Button (new Rect(originalWidth-108,330,90,98), string.Empty, lockLevel)) {
					SendMessage("AdVideoLock_8");
				}
			}
			
			// Back button of the day set: sends "AdMessageBtn" and loads "mission".
			if (GUI.Button (new Rect(10,620,124,95), string.Empty, backButton)) {
				SendMessage("AdMessageBtn");
				if(PlayerPrefs.GetInt("FX") == 0)
					sound.SendMessage("Play_FxSound");
				Application.LoadLevel("mission");
			}
		}else{
			// Night set: same positions and styles, but keys end in "N" (e.g. "Level_3_2N"), the
			// scene is "Game_N" and no "AdsBtnClick" is sent.
			if (GUI.Button (new Rect(72,310,90,98), string.Empty, unlockLevel1)) {
				PlayerPrefs.SetInt("SelectLevel", 1);
				if(PlayerPrefs.GetInt("FX") == 0)
					sound.SendMessage("Play_FxSound");
				Loader();
				Application.LoadLevel("Game_N");
			}
			if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_2N") == 1) {
				if (GUI.Button (new Rect(345,335,90,98), string.Empty, unlockLevel2)) {
					PlayerPrefs.SetInt("SelectLevel", 2);
					if(PlayerPrefs.GetInt("FX") == 0)
						sound.SendMessage("Play_FxSound");
					Loader();
					Application.LoadLevel("Game_N");
				}
			}
			if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_3N") == 1) {
				if (GUI.Button (new Rect(400, 550, 90,98), string.Empty, unlockLevel3)) {
					PlayerPrefs.SetInt("SelectLevel", 3);
					if(PlayerPrefs.GetInt("FX") == 0)
						sound.SendMessage("Play_FxSound");
					Loader();
					Application.LoadLevel("Game_N");
				}
			}
			if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_4N") == 1) {
				if (GUI.Button (new Rect(originalWidth-520, 365,90,98), string.Empty, unlockLevel4)) {
					PlayerPrefs.SetInt("SelectLevel", 4);
					if(PlayerPrefs.GetInt("FX") == 0)
						sound.SendMessage("Play_FxSound");
					Loader();
					Application.LoadLevel("Game_N");
				}
			}
			
			if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_5N") == 1) {
				if (GUI.Button (new Rect(originalWidth-320,280,90,98), string.Empty, unlockLevel5)) {
					PlayerPrefs.SetInt("SelectLevel", 5);
					if(PlayerPrefs.GetInt("FX") == 0)
						sound.SendMessage("Play_FxSound");
					Loader();
					Application.LoadLevel("Game_N");
				}
			}
			if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_6N") == 1) {
				if (GUI.Button (new Rect(originalWidth-248,130,90,98), string.Empty, unlockLevel6)) {
					PlayerPrefs.SetInt("SelectLevel", 6);
					if(PlayerPrefs.GetInt("FX") == 0)
						sound.SendMessage("Play_FxSound");
					Loader();
					Application.LoadLevel("Game_N");
				}
			}
			if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_7N") == 1) {
				if (GUI.Button (new Rect(originalWidth-298,450,90,98), string.Empty, unlockLevel7)) {
					PlayerPrefs.SetInt("SelectLevel", 7);
					if(PlayerPrefs.GetInt("FX") == 0)
						sound.SendMessage("Play_FxSound");
					Loader();
					Application.LoadLevel("Game_N");
				}
			}
			if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_8N") == 1) {
				if (GUI.Button (new Rect(originalWidth-108,330,90,98), string.Empty, unlockLevel8)) {
					PlayerPrefs.SetInt("SelectLevel", 8);
					if(PlayerPrefs.GetInt("FX") == 0)
						sound.SendMessage("Play_FxSound");
					Loader();
					Application.LoadLevel("Game_N");
				}
			}
			
			
			// A missing "N" key reads as 0, so night levels 2 to 8 start locked independently of
			// the day flags.
			if (PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_2N") == 0) {
				if (GUI.Button (new Rect(345,335,90,98), string.Empty, lockLevel)) {
					
					SendMessage("AdVideoLock_2N");
				}
			}
			if(PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_3N") == 0)
			{
				if (GUI.Button (new Rect(400, 550, 90,98), string.Empty, lockLevel)) {
					SendMessage("AdVideoLock_3N");
				}
			}
			if(PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_4N") == 0)
			{
				if (GUI.Button (new Rect(originalWidth-520, 365,90,98), string.Empty, lockLevel)) {
					SendMessage("AdVideoLock_4N");
				}
			}
			
			if(PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_5N") == 0)
			{
				if (GUI.Button (new Rect(originalWidth-320,280,90,98), string.Empty, lockLevel)) {
					SendMessage("AdVideoLock_5N");
				}
			}
			if(PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_6N") == 0)
			{
				if (GUI.Button (new Rect(originalWidth-248,130,90,98), string.Empty, lockLevel)) {
					SendMessage("AdVideoLock_6N");
				}
			}
			if(PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_7N") == 0)
			{
				if (GUI.Button (new Rect(originalWidth-298,450,90,98), string.Empty, lockLevel)) {
					SendMessage("AdVideoLock_7N");
				}
			}
			if(PlayerPrefs.GetInt("Level_" + Main_Menu.missionNumber + "_8N") == 0)
			{
				if (GUI.Button (new Rect(originalWidth-108,330,90,98), string.Empty, lockLevel)) {
					SendMessage("AdVideoLock_8N");
				}
			}
		}
		
		// Drawn in both modes at the same Rect as the day-only back button, and picks "mission" or
		// "mission_N" from the "night" flag.
		if (GUI.Button (new Rect(10,620,124,95), string.Empty, backButton)) {
			
			if(PlayerPrefs.GetInt("night") == 0)
				Application.LoadLevel("mission");
			else
				Application.LoadLevel("mission_N");
			
			if(PlayerPrefs.GetInt("FX") == 0)
				sound.SendMessage("Play_FxSound");
		}
		// Restores the matrix saved at the start.
		GUI.matrix = svMat;
	}
	
	public virtual void Loader() {
		// Shows the large platform spinner before a level loads; it is only started here.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
	
	/// <summary>
	/// Loop counter kept as a field and reset to 0 at the start of each SetPrefernces call.
	/// </summary>
	private int mission;
	private int prefValue;
	/// <summary>
	/// Writes prefValue to all 64 keys "Level_0_1" to "Level_7_8" (missions 0 to 7, levels 1 to 8);
	/// it covers only the day keys, not those ending in "N".
	/// </summary>
	public virtual void SetPrefernces() {
		mission = 0;
		for (; mission < 8;  mission++) {
			PlayerPrefs.SetInt("Level_" + mission + "_1", prefValue);
			PlayerPrefs.SetInt("Level_" + mission + "_2", prefValue);
			PlayerPrefs.SetInt("Level_" + mission + "_3", prefValue);
			PlayerPrefs.SetInt("Level_" + mission + "_4", prefValue);
			PlayerPrefs.SetInt("Level_" + mission + "_5", prefValue);
			PlayerPrefs.SetInt("Level_" + mission + "_6", prefValue);
			PlayerPrefs.SetInt("Level_" + mission + "_7", prefValue);
			PlayerPrefs.SetInt("Level_" + mission + "_8", prefValue);
		}
	}
}
