/*
 * Makes this object trail the mouse in world space and spawns touchPrefabs where it stands. It
 * spawns once per click, or every frame the button is held while slideOn is set, which also shows
 * slideMouseEffect.
 */
using UnityEngine;

public class movetoMousePosition3D : MonoBehaviour {
	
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
			slideOn = false;
			
		  slideMouseEffect.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
			pos.x = Input.mousePosition.x;
			pos.y = Input.mousePosition.y;		
			// ScreenToWorldPoint reads z as the world distance from the camera, so distance sets
			// how deep the cursor point is placed.
			pos.z = distance;
		
			pos = Camera.main.ScreenToWorldPoint (pos);
	
			this.transform.position = Vector3.Lerp (this.transform.position, pos, speed * Time.deltaTime);
			
			if (slideOn == false) {
				slideMouseEffect.SetActive (false);	
				
					if (Input.GetMouseButtonDown(0)) {
					Instantiate (touchPrefabs, this.transform.position, this.transform.rotation);
					
				}
				
			}
			else if (slideOn == true)
			{
					slideMouseEffect.SetActive (true);	
					
						if (Input.GetMouseButton(0)) {
				   Instantiate (touchPrefabs, this.transform.position, this.transform.rotation);
					
			}
				
			}
	}



}
