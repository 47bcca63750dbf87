/*
 * Message handlers for an object holding a bomb. JetteBomb passes Active to the bomb. Dead
 * explodes at the bomb, places the explosion under this object's grandparent and removes the bomb.
 * Dead2 tags the spawn point spawnOK. Destroy untags it and removes objectToDestroy.
 */
using UnityEngine;

public class functionDestroyParent: MonoBehaviour {

	public GameObject bomb;
	public GameObject explosion;
	public GameObject objectToDestroy;
		public bool tir;
	
	
	
	// Use this for initialization
	public void Start () {
		tir = false;
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	public void JetteBomb() {
		
		// After Dead destroys the bomb, this check is false, so a later JetteBomb does nothing.
		if (bomb) 
		{
		bomb.SendMessage("Active");
		}
		
		}

	public void Dead() 
	{
			GameObject Explosion = Instantiate(explosion,bomb.transform.position,bomb.transform.rotation)as GameObject;
			Explosion.transform.parent = gameObject.transform.parent.gameObject.transform.parent;
			Destroy(bomb);
			
	}
	
	public void Dead2() 
	{
			objectToDestroy.gameObject.transform.parent.gameObject.tag = "spawnOK";
	}
			
			
			public void Destroy() 
		{
			objectToDestroy.gameObject.transform.parent.gameObject.tag = "Untagged";
			Destroy(objectToDestroy);
		}

}
