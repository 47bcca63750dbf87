/*
 * Draws a rules page as invisible buttons scaled from 854 by 480 units, with no Next button. Close
 * returns to menuMore. Back brings in ecranRules02 with its rule01In animation and hides this page
 * 0.4 seconds later. Start asks tapForStart to begin play, then hides this page.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class ecranRule03 : MonoBehaviour {
	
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
			if (GUI.Button(new Rect (btStart),"","")) {
				GameObject.Find ("sonBlop").audio.Play();	
				GameObject.Find("tapForStart").SendMessage ("PlayGame");
				this.gameObject.SetActive(false);	
			}
	}
	
	/// <summary>
	/// Waiting 0.4 seconds lets rulesOut play before deactivation, which also ends this coroutine.
	/// </summary>
	IEnumerator displayoff(){
			yield return new WaitForSeconds(0.4f);
			this.gameObject.SetActive(false);
	}
}
