/*
 * Draws a carousel menu of six entries on an 854 by 480 virtual canvas scaled to the screen. The
 * back and next buttons step level by one, and Update wraps it into 0 to 5 and picks the matching
 * label. The central button acts on the current entry: it starts play, shows rules or credits,
 * opens an external link, or clears saved preferences. Every button press plays the sound on the
 * object named sonBlop.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class ongletMore : MonoBehaviour {
	
	/// <summary>
	/// Reference resolution: OnGUI divides the screen size by these, so every Rect field is
	/// authored in 854 by 480 units.
	/// </summary>
	private float rHorizontal = 854;
	private float rVertical = 480;
	
	
	public Rect btBack;
	public Rect btnext;
	
	public Texture2D btBackMap;
	public Texture2D btNextMap;
	public Texture2D btSelectionMap;
	
	public GUISkin guiSkin;
	
	/// <summary>
	/// Selected entry, normally 0 to 5; a button press can leave it at 6 or -1 until the next
	/// Update wraps it.
	/// </summary>
	public int level;

	public string textMore;
	public Rect textRect;
	
	public GameObject rules;
	public GameObject credits;
	
	public Rect btCentral;
	
	public GameObject menuMore;
	
	public Rect groupRect;
	
	public Texture2D labelMap;
	public Rect labelMApRect;
	
	
		

	// Use this for initialization
	void Start () {
		
		level = 0;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(level == 0)
			textMore = "Play";
		
		else if(level == 1)
			textMore = "Rules";	
		
		else if(level == 2)
			textMore = "Facebook";
		
		else if(level == 3)
			textMore = "Reset";
		
		else if(level == 4)
			textMore = "Feedback";
		
		else if(level == 5)
			textMore = "Credits";
		
		// Runs after the label choice, so at 6 or -1 the previous label stays for one frame; 6
		// becomes 0 and -1 becomes 5.
		if(level >= 6)
			level = 0;
		
		if(level < 0)
			level = 5;
	
	}
	
	public Vector2 scale = new Vector2(1, 1);
    public Vector2 pivotPoint;

	void OnGUI()
	{
        // On a 1708 by 960 screen this gives a scale of 2 on both axes.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((1.0f * Screen.width) / rHorizontal, (1.0f * Screen.height) / rVertical, 1.0f));
        pivotPoint = new Vector2(Screen.width / 2,Screen.height / 2);
        GUIUtility.ScaleAroundPivot(scale, pivotPoint);
		
		GUI.skin = guiSkin;
		
		GUI.BeginGroup(groupRect);
		
		if(GUI.Button(new Rect(btBack),btBackMap, ""))
		{
			level--;
			
			GameObject.Find("sonBlop").audio.Play();		
		}
		
		if(GUI.Button(new Rect(btnext),btNextMap, ""))
		{
			level++;
			
			GameObject.Find("sonBlop").audio.Play();			
		}
		
		
		if(GUI.Button(new Rect(btCentral),btSelectionMap, ""))
		{
			GameObject.Find("sonBlop").audio.Play();
			
			// Entries 0, 1 and 5 hide this menu after acting; entries 2, 3 and 4 leave it open.
			if(level == 0)
			{
				GameObject.Find("tapForStart").SendMessage("PlayGame");
				
				gameObject.SetActive(false);
			}
			
			else if(level == 1)
			{
				rules.SetActive(true);
				gameObject.SetActive(false);
			}
			
			else if(level == 2)
			{
				Application.OpenURL("http://www.facebook.com/pages/Example-Game-Page/000000000000000");
			}
			
			else if(level == 3)
			{
				// Erases every PlayerPrefs key, including the name saved by typeName.
				PlayerPrefs.DeleteAll();
			}
			
			else if(level == 4)
			{
				Application.OpenURL("mailto:contact@studio.example");

			}	
			
			else if(level == 5)
			{
				credits.SetActive(true);
				gameObject.SetActive(false);
			}
			
		}
		
		GUI.Label(new Rect(textRect),textMore, "labelMore");
		
		GUI.EndGroup();
	}
	
}
