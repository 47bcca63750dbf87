/*
 * Does the reverse for a spawnOK object that enters this trigger: it becomes spawnMole again,
 * loses its tag, and moves back under group sphere.
 */
using UnityEngine;

public class detectCollidrDisparition : MonoBehaviour {
	
	// Use this for initialization
	public void Start () 

	{
	}
	
	public void OnTriggerEnter (Collider other)
	{
		
		if (other.gameObject.name == "spawnOK") 
		{
		other.gameObject.name = "spawnMole";
		other.gameObject.tag = "Untagged";
			other.gameObject.transform.parent = GameObject.Find("group sphere").transform;
			
		}
	}
	
		
	
}
