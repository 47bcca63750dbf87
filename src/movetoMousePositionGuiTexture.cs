/*
 * Eases this object toward the mouse position given as fractions of the screen with z zero, so the
 * object follows the cursor in 0 to 1 coordinates.
 */
using UnityEngine;


public class movetoMousePositionGuiTexture : MonoBehaviour {
	
	public float 	speed = 10.0f;
	public Vector3 	target;
	public Vector3 	start;

	private Vector3 	pos;

	// Use this for initialization
	void Start () {
			start 	= this.transform.position;
			pos 	= this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		
			pos.x = Input.mousePosition.x / Screen.width;
			pos.y = Input.mousePosition.y / Screen.height;		
			pos.z = 0;
		
			pos = Camera.main.ScreenToWorldPoint (pos);
			
	
			// A cursor at 427 on a screen 854 pixels wide gives an x of 0.5.
			this.transform.position = Vector3.Lerp (this.transform.position, new Vector3((Input.mousePosition.x / Screen.width),(Input.mousePosition.y / Screen.height),0), speed * Time.deltaTime);
		

 	}
 	
 	    
}
