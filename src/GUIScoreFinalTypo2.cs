/*
 * Shows the name-entry form: a framed text field and an invisible post button. Pressing it starts
 * HSController.postScore on the EcranScore object with the typed name and stored best score, shows
 * the high-score screen, turns off GUIScoreFinal's high-score menu and deactivates this form.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GUIScoreFinalTypo2 : MonoBehaviour
{




	private float rHorizontal = 854;
	private float rVertical = 480;
	public Rect group;
	public GUISkin GuiSkin;

	public Rect scoretRect;
	public Rect bestScoretRect;
	//score
	public float opacityScore = 0.0f;	//opacité du score
	public float opacityBouton = 0.0f;	//opacité des boutons
	private int scoreSaved = 0;			//score enregistré
	private int bestscoreSaved = 0;	//best score enregistré

	public GameObject plane;
	
	//ecran HighScore
	public Rect texfield;
	public bool showScore = false;
	public bool showBestScore = false;
    [System.NonSerialized]
	public static string stringToEdit = "Type your name here...";
    //save name
    public Rect btPostScore;
    public Rect textResult;
	
	public Texture2D texfieldMap;
	public Rect texfieldMapRect;
	
	public GameObject EcranHighScore;
	
		
	
	void Start () 
	{
		// Starts the field from the name saved under "name"; the high-score screen stays hidden
		// until a post.
		stringToEdit = PlayerPrefs.GetString("name");
		EcranHighScore.SetActive(false);
	
	}


	void OnGUI () 
	{
		
		
		
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / rHorizontal, Screen.height / rVertical, 1));
		

	
		GUI.depth = -1;
		
		
		GUI.skin = GuiSkin;
		
		
		GUI.Label(new Rect(texfieldMapRect),texfieldMap);
		// TextField returns the edited text on every pass and caps it at 15 characters.
		stringToEdit = GUI.TextField(new Rect(texfield),stringToEdit, 15);
			
		
				//save name
				if (GUI.Button (new Rect(btPostScore), "", ""))
				{
					// Posts the stored best score, not the last round's score, under the typed
					// name.
					StartCoroutine(GameObject.Find("EcranScore").GetComponent<HSController>().postScore(stringToEdit,PlayerPrefs.GetInt ("bestScore")));
					EcranHighScore.SetActive(true);
						
					GameObject.Find("EcranScore").GetComponent<GUIScoreFinal>().showHighScoreMenu = false;	
					
					gameObject.SetActive(false);		
				}
				

		
	}
	
		
	
	
	
	
}
