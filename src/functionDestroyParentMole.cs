/*
 * A two-hit mole. Each Dead takes one life, and at zero it adds point to GUIScore, plays moleTap,
 * turns off the collider and explodes at its bomb. Destroy costs the player a life, untags the
 * spawn point and removes objectToDestroy. Destroy2 does the same without the life loss.
 */
using UnityEngine;

public class functionDestroyParentMole: MonoBehaviour {

	public GameObject bomb;
	public GameObject explosion;
	public GameObject objectToDestroy;
	public bool tir ;
	public int life ;
	public int point ;
	
	
	// Use this for initialization
	public void Start () {
	  tir = false ;
	  // Example: life starts at 2, the first tap leaves 1, and the second reaches 0 and scores.
	  life = 2;
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

		public void JetteBomb() 
		{
			
			// Dead destroys the bomb, so after a kill this check is false and nothing is thrown.
			if (bomb) 
			{
			bomb.SendMessage("Active");
			}
			
		
		}

	public void Dead() 
	{
		life --;
		
		if (life <= 0 ) 
		{
			if (GameObject.Find("GUIScore")) 
			{
			GameObject.Find("GUIScore").GetComponent<GUIScore>().point = GameObject.Find("GUIScore").GetComponent<GUIScore>().point + point  ;
			}
			
			gameObject.animation.CrossFade("moleTap");
			// With the collider off, later raycasts miss this mole, so Dead is not called again.
			gameObject.collider.enabled = false ;
			
			GameObject Explosion = Instantiate(explosion,bomb.transform.position,bomb.transform.rotation)as GameObject;
			// The explosion goes under this object's grandparent, not under the bomb that is
			// destroyed on the next line.
			Explosion.transform.parent = gameObject.transform.parent.gameObject.transform.parent;
			Destroy(bomb);
			
			
			
		}
	}
	
	
	public void Dead2() 
	{
			objectToDestroy.gameObject.transform.parent.gameObject.tag = "spawnOK";
	}
			
			
			public void Destroy() 
			{
				
				// A life is taken only when an object named iconeVie exists.
				if(GameObject.Find("iconeVie"))
				{
					GameObject.Find("iconeVie").GetComponent<gestionLife>().lifeInt  = GameObject.Find("iconeVie").GetComponent<gestionLife>().lifeInt -1;
				}
				objectToDestroy.gameObject.transform.parent.gameObject.tag = "Untagged";
				Destroy(objectToDestroy);
			}
	
	public void Destroy2 () 
	{
			objectToDestroy.gameObject.transform.parent.gameObject.tag = "Untagged";
			Destroy(objectToDestroy);
	}

}
