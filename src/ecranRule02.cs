/*
 * Draws a rules page as invisible buttons scaled from 854 by 480 units. Close returns to menuMore.
 * Back and Next each activate another page and play its entry animation along with this page's
 * exit animation, then hide this page after 0.4 seconds. Start asks tapForStart to begin play and
 * hides this page at once.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class ecranRule02 : MonoBehaviour {
	
		public Rect btnext;
		public Rect btClose;
		public Rect btStart;
		public GameObject menuMore;
		public GameObject ecranRules;

		public GameObject ecranRules02;
		public Rect btBack;


		private float rHorizontal 	 = 854;
		private float rVertical 		 = 480;	

		void Start () {
				menuMore.SetActive (false);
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
				if (GUI.Button(new Rect (btBack),"","")) {
				
				GameObject.Find ("sonBlop").audio.Play();
				
				ecranRules02.SetActive(true);
				
				this.animation.Play ("rulesOut");
				
				ecranRules02.animation.Play ("rule01In");
				
				StartCoroutine(displayoff());	
				
				
			}
			if (GUI.Button(new Rect (btnext),"","")) {
				GameObject.Find ("sonBlop").audio.Play();
				ecranRules.SetActive(true);
				 this.animation.Play ("rule01In2");
				ecranRules.animation.Play ("rulein");
				StartCoroutine(displayoff());
			}
			if (GUI.Button(new Rect (btStart),"","")) {
				GameObject.Find ("sonBlop").audio.Play();	
				// SendMessage runs PlayGame on the scripts of the active object named tapForStart.
				// If no such object is found, Find returns null and this line throws.
				GameObject.Find("tapForStart").SendMessage ("PlayGame");
				this.gameObject.SetActive(false);	
			}
	}
	IEnumerator displayoff(){
			yield return new WaitForSeconds(0.4f);
			this.gameObject.SetActive(false);
	}
}
