/*
 * Draws the high-score list text held in HSController.textResult under a "HighScore Players"
 * title, at the same 854x480 layout scale as the other score screens.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GUIScoreFinalTypo1 : MonoBehaviour
{



	
	private float rHorizontal = 854;
	private float rVertical = 480;
	public Rect group;
	public GUISkin GuiSkin;
	public GUISkin GuiSkin2;

	public Rect scoretRect;
	public Rect bestScoretRect;
	//score
	public float opacityScore = 0.0f;	//opacité du score
	public float opacityBouton = 0.0f;	//opacité des boutons
	private int scoreSaved = 0;			//score enregistré
	private int bestscoreSaved = 0;		//best score enregistré

	public GameObject plane;
	
	public bool showScore = false;
	public bool showBestScore = false;
	
	public Rect textResult;
	
	void Start () 
	{
	}


	void OnGUI () 
	{
		
		
		
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / rHorizontal, Screen.height / rVertical, 1));
		
		
	
		GUI.depth = -1;
		

		
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, opacityScore);
		
		// The title uses GuiSkin2 and sits 35 units above textResult; GuiSkin is then set back for
		// the list, so the order of skin changes matters.
		GUI.skin = GuiSkin2;
		GUI.Label(new Rect(textResult.x,textResult.y-35,textResult.width,textResult.height),"HighScore Players");
		
		GUI.skin = GuiSkin;
		GUI.Label(new Rect(textResult),HSController.textResult);
		
		

		
	}
	
		
	
	
	
	
}
