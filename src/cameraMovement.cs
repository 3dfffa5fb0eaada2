using UnityEngine;
[System.Serializable]
public class cameraMovement : MonoBehaviour {
	/// <summary>
	/// The camera's turn in degrees: grows each frame by speed times deltaTime, so the camera turns
	/// speed degrees a second at any frame rate.
	/// </summary>
	private float rotatePosition;
	public int speed;
	
	public cameraMovement(){
		rotatePosition=1;
		speed = 2;
	}
	public virtual void Start () {

	gameObject.transform.Rotate(Vector3.zero);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(rotatePosition<=360){
			rotatePosition = rotatePosition + speed * Time.deltaTime;
			
			// Rotate adds this frame's step to the current rotation, so the camera keeps spinning.
			gameObject.transform.Rotate(new Vector3(0,speed * Time.deltaTime,0));
		}
		else rotatePosition=0;
	}
}
