/*
 * Shows the total score and later the best score as styled labels, revealed on a timer by the
 * ShowScore coroutine that Start launches; OnGUI only draws what the coroutine has loaded so far.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class GUIScoreFinalTypo : MonoBehaviour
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
	
	public bool showScore = false;
	public bool showBestScore = false;
	
		
	
	void Start () 
	{
		scoreSaved = 0;		
		showScore = false;
		showBestScore = false;

		StartCoroutine(ShowScore());
	}

	void Update () 
	{
	}


	void OnGUI () 
	{
		
		
		
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / rHorizontal, Screen.height / rVertical, 1));
		
		bestscoreSaved = PlayerPrefs.GetInt ("bestScore");

	
		// Lower depth draws on top, so these labels cover the panel drawn at depth 5.
		GUI.depth = -1;
		
		GUI.skin = GuiSkin;
		
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, opacityScore);
		
		GUI.BeginGroup (group);			
		
		// Drawn on every pass, so it reads 0 for the first 1.5 seconds.
		GUI.Label (new Rect(scoretRect),"Total Score : "+scoreSaved.ToString(),"score");
		
		if(showBestScore == true)
			GUI.Label (new Rect(bestScoretRect),"Best Score : "+bestscoreSaved.ToString(),"bestscore");
			
		
		GUI.EndGroup();
				
		
		

		
	}
	
		
	
	IEnumerator ShowScore()
	{	
		scoreSaved = 0;		
		showScore = false;
		showBestScore = false;
	
		yield return new WaitForSeconds(1.5f);
	
		scoreSaved = PlayerPrefs.GetInt ("score");
		showScore = true;
	
		yield return new WaitForSeconds(1);
		
		// One second after the score, the best line appears only if a nonzero best exists, so with
		// a best of 0 only the total shows.
		if(PlayerPrefs.GetInt ("bestScore") != 0)
			showBestScore = true;
		
		bestscoreSaved = PlayerPrefs.GetInt ("bestScore");
	}
	
	
	
}
