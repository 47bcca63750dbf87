/*
 * Eases this object toward the mouse cursor, projected into the world at depth distance.
 */
using UnityEngine;

public class movetoMousePosition3D1 : MonoBehaviour {
	
	public float 	speed = 10.0f;
	public Vector3 	target;
	public Vector3 	start;
	public float 	distance;

	public GameObject slideMouseEffect;

	private Vector3 	pos;

	public GameObject touchPrefabs;

	public bool slideOn;
	// Use this for initialization
	void Start () {
			start 	= this.transform.position;
			pos 	= this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {

			pos.x = Input.mousePosition.x;
			pos.y = Input.mousePosition.y;		
			pos.z = distance;
		
			pos = Camera.main.ScreenToWorldPoint (pos);
	
			// With speed 10 at 60 frames per second, about a sixth of the remaining gap closes
			// each frame.
			this.transform.position = Vector3.Lerp (this.transform.position, pos, speed * Time.deltaTime);
	}



}
