/*
 * A thrown bomb. Active, which JetteBomb reaches by SendMessage, turns on its collider, detaches
 * refBomb and moves under it. Update then eases it toward the object named Camera. After 0.4
 * seconds it explodes, costs a life and destroys refBomb. Tapping it before then destroys the same
 * parent through Destroy.
 */
using UnityEngine;
using System.Collections;

public class bombToCamera: MonoBehaviour {
	
	public bool tir;
	public Transform refBomb;
	public GameObject explosion;
		
		// Use this for initialization
	public void Start () {
			tir = false;
		}
		
		// Update is called once per frame
	public void Update () {
		// tir is set only by Active, so the bomb stays still until it is thrown.
		if (tir == true) 
		{
		animation.Play();
			Transform cameraTransform = GameObject.Find("Camera").gameObject.transform;
				Vector3 pos = transform.position;
				// Each frame covers Time.deltaTime × 6 of the remaining gap; at 60 frames per
				// second that is one tenth of the distance per frame.
				pos.x = Mathf.Lerp(pos.x, cameraTransform.position.x, Time.deltaTime* 6);
				pos.y = Mathf.Lerp(pos.y, cameraTransform.position.y, Time.deltaTime* 6);
				pos.z = Mathf.Lerp(pos.z, cameraTransform.position.z, Time.deltaTime* 6);
				transform.position = pos;
			}
		}
        
        public void Destroy() 
		{
			Destroy(gameObject.transform.parent.gameObject);
		}

		public IEnumerator Active() {
			gameObject.collider.enabled = true;
       		 tir = true;
			 // refBomb is detached and moved onto the bomb first, so reparenting the bomb keeps it
			 // where it is and later destroying refBomb removes both.
			 refBomb.parent = null;
			refBomb.transform.position = gameObject.transform.position;
			 transform.parent = refBomb.transform;
			yield return new WaitForSeconds (0.4f);
			
		Instantiate(explosion, transform.position, transform.rotation);
        
        if (GameObject.Find("iconeVie"))
		{
		GameObject.Find("iconeVie").GetComponent<gestionLife>().lifeInt  = GameObject.Find("iconeVie").GetComponent<gestionLife>().lifeInt -1;
		}
		
        Destroy(gameObject.transform.parent.gameObject);
		
		}

}
