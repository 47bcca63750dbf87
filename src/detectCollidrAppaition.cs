/*
 * Moves an object named spawnMole that enters this trigger under spawnVisible, and renames and
 * retags it spawnOK; other objects are ignored.
 */
using UnityEngine;

public class detectCollidrAppaition : MonoBehaviour {
	
	// Use this for initialization
	public void Start () 
		
	{
		
	}
	

	public void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name == "spawnMole") 
		{
			other.gameObject.transform.parent = GameObject.Find("spawnVisible").transform;
			other.gameObject.name = "spawnOK"; 
			other.gameObject.tag = "spawnOK" ;
		}

	}
	
		
	
}
