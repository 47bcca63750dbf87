/*
 * Shows a name-entry screen on the same scaled 854 by 480 canvas, prefilled with the device name.
 * Pressing OK saves the text under the PlayerPrefs key "name". It then shows the menu object and
 * deactivates fondRayon and this object's parent.
 */
using UnityEngine;


[ExecuteInEditMode()]
public class typeName : MonoBehaviour {
	
	
	private float rHorizontal = 854;
	private float rVertical = 480;
	
	public Vector2 scale = new Vector2(1, 1);
    private Vector2 pivotPoint;
	
	/// <summary>
	/// Written into GUI.color on every OnGUI pass, so it fades everything this script draws.
	/// </summary>
	public float guiAlpha;
	
	public Rect ecranRect;
	public Texture2D ecranType;
	
	public Rect btOK;
	
	public GUISkin GuiSkin;
	
	public Rect texfield;
	public string stringToEdit = "Type your name here...";
	
	
	public GameObject fondRayon;
	
	public GameObject menu;
	
	// Use this for initialization
	void Start () {
      
		menu.SetActive(false);
		
		stringToEdit = SystemInfo.deviceName.ToString();
		
		fondRayon.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
		// Reactivated every frame, so fondRayon stays on while this object is active.
		fondRayon.SetActive(true);
	
	}
	
	
	void OnGUI()
	{
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((1.0f * Screen.width) / rHorizontal, (1.0f * Screen.height) / rVertical, 1.0f));
        GUI.depth = -1;
		
         Color newColor = GUI.color;
        newColor.a = guiAlpha;
        GUI.color = newColor ;

        GUI.skin = GuiSkin;

        pivotPoint = new Vector2(Screen.width / 2,Screen.height / 2);
        GUIUtility.ScaleAroundPivot(scale, pivotPoint);

		
		GUI.Label(new Rect(ecranRect),ecranType);
		
		
		// The TextField limit caps the name at 15 characters.
		stringToEdit = GUI.TextField(new Rect(texfield),stringToEdit,15);
		
		if(GUI.Button(new Rect(btOK),"",""))
		{
			menu.SetActive(true);
			
			PlayerPrefs.SetString("name",stringToEdit);			

			print("name" +stringToEdit);
			
			fondRayon.SetActive(false);
			
			GameObject.Find("sonBlop").audio.Play();
		
			
			// Deactivating the parent also stops this Update, which would otherwise turn fondRayon
			// back on next frame.
			gameObject.transform.parent.gameObject.SetActive(false);
		
		}
	}
	
}
