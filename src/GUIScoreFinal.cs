/*
 * Draws the end-of-round panel with Unity's immediate-mode GUI: a background, a random centre
 * picture or the name-entry object, and buttons for the menu, restart, high-score entry and an
 * external page. Each OnGUI pass compares the last and best scores from PlayerPrefs to decide
 * which buttons appear and where Restart sits. Menu and Restart work through the active object
 * named tapForStart, then hide the plane and deactivate this panel. ActiveHighScore lets other
 * code switch the panel to name entry.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GUIScoreFinal : MonoBehaviour
{



	/// <summary>
	/// Reference resolution: OnGUI divides the screen size by these, so every Rect here is in
	/// 854x480 units.
	/// </summary>
	private float rHorizontal = 854;
	private float rVertical = 480;

	public Vector2 scale = new Vector2(1,1);
	public Vector2 pivotPoint;
	public Rect group;

	public Rect Fond;
	public Texture2D fondText;
	
	
	//bouton
	public Rect boutonMenu;
	public Texture2D menuText;
	public Rect boutonGift;
	public Texture2D giftText;
	public Rect boutonRestart;
	public Texture2D restartText;
	public Rect boutonHighScore;
	public Texture2D HighScoreText;
	public Rect boutonLike;
	public Texture2D likeText;
	public Rect boutonGameCenter;
	public Texture2D gameCenterText;
	public Rect vignetteCentre;
	public Texture2D[] vignetteText;
	
	public Rect scoretRect;
	public Rect bestScoretRect;
	//score
	public float opacityScore = 0.0f;	//opacité du score
	public float opacityBouton = 0.0f;	//opacité des boutons
	/// <summary>
	/// Static, so one value is shared by all instances; Start resets it to 0.
	/// </summary>
	[System.NonSerialized]
	public  static int scoreSaved = 0;			//score enregistré
	private int bestscoreSaved = 0;	//best score enregistré

	public GameObject plane;
	
	public bool showScore = false;
	Texture2D vignetteSelection;
	public bool showHighScore = false;
	
	public GameObject scoreText;
	
	//ecran HighScore
	public Rect texfield;
	public Texture2D texfieldMap;
	public Rect texfieldMapRect;
    [System.NonSerialized]
	public static string stringToEdit = "Type your name here...";
    //save name
    public Rect btPostScore;
    public Rect textResult;
	
	public GameObject EcranHighScore;
	
	
	public bool showHighScoreMenu;
	public float offsetRestart;
	
	public GUISkin GuiSkin;

    public GameObject setName;
		
	
	void Start () 
	{
        setName.SetActive(false);
		showHighScoreMenu = true;
		scoreSaved = 0;		
		showScore = false;
		showHighScore = false;
		// Picked once per Start; vignetteText needs at least one texture, since Random.Range(0, 0)
		// returns 0 and indexing an empty array throws.
		vignetteSelection = vignetteText[Random.Range(0,vignetteText.Length)];
	}

	void Update () 
	{
	}


	void OnGUI () 
	{
		
		
		
		// On a 1708x960 screen both factors are 2, so a Rect at x=100 draws at pixel 200.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / rHorizontal, Screen.height / rVertical, 1));
		GUI.depth = 5;
		
		bestscoreSaved = PlayerPrefs.GetInt ("bestScore");

        // Passed on every OnGUI call; casting through uint keeps the int's bits, so 5 stays 5 but
        // -1 would become 4294967295.
        DuelBinding.DuelReportScore((ulong)(uint)bestscoreSaved, "level1");
		
		
		// ScaleAroundPivot multiplies the current GUI.matrix, so this scale stacks on the
		// resolution scaling.
		pivotPoint = new Vector2((Screen.width/2),(Screen.height/2));
		GUIUtility.ScaleAroundPivot( scale, pivotPoint );
		
		
		
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, opacityScore);
		
		GUI.BeginGroup (group);			
				
			GUI.Label (new Rect(Fond),fondText);
			
			if(showHighScoreMenu == true)
			{
				
				// While showHighScore is true, setName is activated again on every pass instead of
				// the picture being drawn.
				if(showHighScore == false)
					GUI.Label (new Rect(vignetteCentre),vignetteSelection);
				if(showHighScore == true)
					setName.SetActive(true);
			}
		
			
		
			//menu
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, opacityBouton);
			// GUI.Button is evaluated first, so the button is always drawn; a click acts only
			// while an active tapForStart exists, as GameObject.Find returns null otherwise.
			// Setting menubool makes the next PlayGame run the menu transition.
			if( GUI.Button (new Rect(boutonMenu),menuText,"")&&GameObject.Find("tapForStart"))
			{
				GameObject.Find("MusicIntro").audio.Play();
				GameObject.Find("Camera").animation.Play("camMenu");
				GameObject.Find("logo").animation.Play("fadeIn");
				
				
				GameObject.Find("tapForStart").collider.enabled = true;
				GameObject.Find("tapForStart").renderer.enabled = true;
				GameObject.Find("tapForStart").GetComponent<GUIStart>().menubool = true;
				plane.SetActive(false);
				
				// play buttonSound
				GameObject.Find("sonBlop").audio.Play();
			
				gameObject.SetActive(false);		
			
			}
			
			
			
			//HighScore
			if(PlayerPrefs.GetInt("score") >= PlayerPrefs.GetInt("bestScore"))
			{
				// Restart's x is 444 while the high-score button is offered and 305 once name
				// entry is open; the other values of boutonRestart are kept.
				if(showHighScore == true)
					offsetRestart = 305;
				if(showHighScore == false)
					offsetRestart = 444;
					
				//restart
				if( GUI.Button (new Rect(offsetRestart,boutonRestart.y,boutonRestart.width,boutonRestart.height),restartText,"")
				&&GameObject.Find("tapForStart"))
				{					
					GameObject.Find("tapForStart").SendMessage("RestartGame");
					EcranHighScore.SetActive(false);	
                    setName.SetActive(false);
					
					showHighScoreMenu = true;
					showHighScore = false;
					
					plane.SetActive(false);
					
					
					// play buttonSound
					GameObject.Find("sonBlop").audio.Play();
					
					gameObject.SetActive(false);		
				
				}
				
				// Offered only when the last score ties or beats the best, e.g. 120 against 120.
				if(showHighScore == false)
				if( GUI.Button (new Rect(boutonHighScore),HighScoreText,""))
				{						
					showHighScore = true;	
				}			
			}
			
			//HighScore
			if(PlayerPrefs.GetInt("score") < PlayerPrefs.GetInt("bestScore"))
			{
				
				// Below the best there is no high-score button, so Restart takes the 305 position.
				offsetRestart = 305;
				//restart
				if( GUI.Button (new Rect(offsetRestart,boutonRestart.y,boutonRestart.width,boutonRestart.height),restartText,"")
				&&GameObject.Find("tapForStart"))
				{					
					GameObject.Find("tapForStart").SendMessage("RestartGame");
					EcranHighScore.SetActive(false);
                    setName.SetActive(false);
					
					showHighScoreMenu = true;
					showHighScore = false;
					
					plane.SetActive(false);
										
					// play buttonSound
					GameObject.Find("sonBlop").audio.Play();
					
					gameObject.SetActive(false);	
					
	
				}
				
			}
			
				
			if( GUI.Button (new Rect(boutonLike),likeText,""))
			{
				Application.OpenURL("http://www.facebook.com/pages/Example-Game/000000000000000");  
			}
		
				
			 	
		
		GUI.EndGroup();
				
		
		

		
	}
	
	/// <summary>
	/// The next OnGUI pass then activates setName.
	/// </summary>
	public void ActiveHighScore()
	{		
		showHighScore = true;
		scoreText.SetActive(false);
	}
}
