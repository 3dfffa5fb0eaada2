/*
 * On start, reads "SelectMission" and logs which of missions 1 to 4 was chosen; any other value,
 * including 0 for a missing key, logs nothing.
 */
using UnityEngine;

[System.Serializable]
public class MissionHandler : MonoBehaviour {
	private GameObject player; // Reference to the player.
	private GameObject actionCamera ;
	public GameObject[] spawn ;
	public virtual void Start () {
		Handle_Levels();
	}
	public virtual void Handle_Levels(){
		int selectedMission = PlayerPrefs.GetInt("SelectMission");

		if(selectedMission==1){
			Debug.Log("Mission 1");
		}
		else if(selectedMission ==2){
			Debug.Log("Mission 2");
		}
		else if(selectedMission ==3){
			Debug.Log("Mission 3");
		}
		else if(selectedMission ==4){
			Debug.Log("Mission 4");
		}
	}
}
