using UnityEngine;


public class boutonPause : MonoBehaviour {

	float rHorizontal = 854,  rVertical = 480;

	public Rect pauseRect  ;
	
	public bool pauseBool;
	public GameObject ecranPause ;
	
	// Use this for initialization
	public void Start () {
		ecranPause.SetActive (false);
		pauseBool = false ;
		}
	
	// Update is called once per frame
	public void Update () {
	
	}

	public void OnGUI () 
	{
	// pour une bonne gestion sur inspeteur Unity - vrai valeur sur appareil iOs
	GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3(1f * Screen.width / rHorizontal, 1f * Screen.height / rVertical, 1f));
	
		if (pauseBool == false) 
		{
		if  (GUI.Button(new Rect(pauseRect), string.Empty, new GUIStyle(string.Empty)))
		{
 
			ecranPause.SetActive (true);
			Time.timeScale = 0 ;
			GameObject.Find("sonBlop").audio.Play(); 
			pauseBool = true ;
 		}
		}
		
		if (pauseBool == true) 
		{
		if  (GUI.Button(new Rect(pauseRect), string.Empty, new GUIStyle(string.Empty)))
		{
			
			ecranPause.SetActive (false);
			Time.timeScale = 1.0f;
			GameObject.Find("sonBlop").audio.Play(); 
			pauseBool = false ;
		}
		}
	
	}
}
