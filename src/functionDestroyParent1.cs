/*
 * Like functionDestroyParent without the throw: Dead explodes at the bomb, removes it and marks
 * the spawn point spawnOK in one step, and Destroy untags the spawn point and removes
 * objectToDestroy.
 */
using UnityEngine;

public class functionDestroyParent1: MonoBehaviour {

	public GameObject bomb;
	public GameObject explosion;
	public GameObject objectToDestroy;
	
	
	// Use this for initialization
	public void Start () {
	
	}

	public void Dead() 
	{
			 
			Instantiate(explosion,bomb.transform.position,bomb.transform.rotation);
			
			Destroy(bomb);
			objectToDestroy.gameObject.transform.parent.gameObject.tag = "spawnOK";
	}
	
			
			
			public void Destroy() 
		{
			objectToDestroy.gameObject.transform.parent.gameObject.tag = "Untagged";
			Destroy(objectToDestroy);
		}
	
	
}
