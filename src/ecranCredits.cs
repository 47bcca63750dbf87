/*
 * Shows an overlay of invisible buttons: Close plays the sonBlop sound, reopens menuMore and hides
 * this object, and the other two buttons open web pages.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ecranCredits : MonoBehaviour {

		public Rect btBuy;
		public Rect brRestore;
		public Rect btVideo;
	
		public Rect btClose;
		public GameObject menuMore;
	

		private float rHorizontal 	 = 854;
		private float rVertical 		 = 480;	

		void Start () {
			menuMore.SetActive (false);
		}
	

		void Update () {
				
		}

		
		void OnGUI () {
			// The Rect fields are in 854 by 480 units; on a 1708 by 960 screen the scale is 2, so
			// each unit spans two pixels.
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (1.0f * Screen.width / rHorizontal, 1.0f * Screen.height / rVertical, 1.0f));
				
				 if (GUI.Button(new Rect (btClose),"",""))  {
					GameObject.Find ("sonBlop").audio.Play();
					menuMore.SetActive(true);
					this.gameObject.SetActive(false);	
				}
			if (GUI.Button(new Rect (btBuy),"","")) {
				Application.OpenURL ("http://www.studio.example");
			}
			if (GUI.Button(new Rect (brRestore),"","")) {
				Application.OpenURL ("http://www.studio.example/apps");
			}
		}
}
