using UnityEngine;
[System.Serializable]
public class cameraMovement : MonoBehaviour {
	/// <summary>
	/// Grows each frame by speed times deltaTime and is cut to an int. At 2 per second over about
	/// 60 frames a second, each step adds less than 1 and is truncated, so the value stays at 1.
	/// </summary>
	private int rotatePosition;
	public int speed;
	
	public cameraMovement(){
		rotatePosition=1;
		speed = 2;
	}
	public virtual void Start () {

	gameObject.transform.Rotate(new Vector3(0,0,0));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(rotatePosition<=360){
			rotatePosition = (int)(rotatePosition + speed * Time.deltaTime);
			
			// Rotate adds rotatePosition degrees to the current rotation every frame, so the
			// camera keeps spinning rather than stopping at an angle.
			gameObject.transform.Rotate(new Vector3(0,rotatePosition,0));
		}
		else rotatePosition=0;
	}
}
