/*
 * Draws a rules page as invisible buttons scaled from 854 by 480 units. Close returns to menuMore.
 * Next shows ecranRules and plays its entry animation along with this page's exit animation, then
 * hides this page 0.4 seconds later.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class ecranRule01 : MonoBehaviour {
	
	public Rect btnext;
	public Rect btClose;
	public GameObject menuMore;
	public GameObject ecranRules;

	private float rHorizontal 	 = 854;
	private float rVertical 		 = 480;	
	
	void Start () {
			menuMore.SetActive (false);
			ecranRules.SetActive(false);
	}

	void Update () {
			
	}

	
	void OnGUI () {
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (1.0f * Screen.width / rHorizontal, 1.0f * Screen.height / rVertical, 1.0f));
			
			 if (GUI.Button(new Rect (btClose),"",""))  {
				GameObject.Find ("sonBlop").audio.Play();
				menuMore.SetActive(true);
				this.gameObject.SetActive(false);	
			}

			if (GUI.Button(new Rect (btnext),"","")) {
				GameObject.Find ("sonBlop").audio.Play();
				ecranRules.SetActive(true);
				 // Hiding is delayed so that this page's exit animation can play before the object
				 // is deactivated.
				 StartCoroutine(displayoff());
				 ecranRules.animation.Play ("rulein");
				 this.animation.Play ("rule01In2");
			}
	}
	IEnumerator displayoff(){
			yield return new WaitForSeconds(0.4f);
			this.gameObject.SetActive(false);
	}
}
