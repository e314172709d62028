using UnityEngine;

public class Screen_Resolation : MonoBehaviour
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	    // Escape quits; Application.Quit has no effect inside the editor.
	    if(Input.GetKey ("escape"))
			Application.Quit ();

	        // Forced every frame so the main camera stays at 16:9 whatever the window size.
	        Camera.main.aspect = 1.7777778f; 	 //for 16:9 Set your Camera Aspect ratio
}
}
