/*
 * Restores the saved board sprite and four player names when the scene starts. Each OnGUI pass
 * then draws the names around the board and a menu bar whose Game, Color and Help drop-downs pause
 * play by setting Time.timeScale to 0. Picking a color writes its number to PlayerPrefs and swaps
 * the sprite on this object's SpriteRenderer, and Start reads those numbers back. The instruction,
 * about and se_name flags each open a window drawn by one of the three DoMyWindow methods, and
 * that window's OK button clears its flag and resumes time.
 */
using UnityEngine;

[System.Serializable]
public class Background_change : MonoBehaviour
{
	public GUISkin Menuskin;
	public GUISkin Menuskin2;
	public GUISkin Menuskin3;
	public Sprite Board_Black;
	public Sprite Board_Blue;
	public Sprite Board_Green;
	public Sprite Board_Red;
	public Sprite Board_wood;
	/// <summary>
	/// Board color code shared with PlayerPrefs key "Background": 1 black, 2 blue, 3 green, 4 red;
	/// any other value, including the 5 saved by Wood, means wood.
	/// </summary>
	public int background;
	public string player_1_name;
	public string player_2_name;
	public string player_3_name;
	public string player_4_name;
	/// <summary>
	/// At most one of these three is true at a time; each says which drop-down is open.
	/// </summary>
	public bool button1_click = false;
	public bool button2_click = false;
	public bool button3_click = false;
	/// <summary>
	/// While any of these window flags is true, the menu bar is drawn disabled.
	/// </summary>
	public bool instruction = false;
	public bool about = false;
	public bool se_name = false;
	
	public virtual void Start ()
	{
		// A missing key reads as 0, so a first run falls through to the wood board.
		background = PlayerPrefs.GetInt("Background");
		player_1_name = PlayerPrefs.GetString("Player1");
		player_2_name = PlayerPrefs.GetString("Player2");
		player_3_name = PlayerPrefs.GetString("Player3");
		player_4_name = PlayerPrefs.GetString("Player4");
		if (background == 1)
				((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = Board_Black;
		else if (background == 2)
				((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = Board_Blue;
		else if (background == 3)
				((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = Board_Green;
		else if (background == 4)
				((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = Board_Red;
		else
				((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = Board_wood;
		// GetString gives an empty string for a missing key, so unsaved names get these defaults.
		if (player_1_name == string.Empty)
				player_1_name = "Player 1";
		if (player_2_name == string.Empty)
				player_2_name = "Player 2";
		if (player_3_name == string.Empty)
				player_3_name = "Player 3";
		if (player_4_name == string.Empty)
				player_4_name = "Player 4";
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual void OnGUI ()
	{
		GUI.skin = Menuskin2;
		// Integer arithmetic scales the name font with screen width, e.g. width 1092 gives
		// 5*1092/273 = 20.
		GUI.skin.label.fontSize = 5 * Screen.width / 273;
		// Player 1 sits bottom center, player 3 top center, player 2 top right and player 4 top
		// left, placed as fractions of the screen.
		GUI.Label(new Rect(4.5f * Screen.width / 9.5f, 9.1f * Screen.height / 10, Screen.width / 10, Screen.height / 15), player_1_name);
		GUI.Label(new Rect(8.26f * Screen.width / 9.8f, Screen.height / 30, Screen.width / 10, Screen.height / 15), player_2_name);
		GUI.Label(new Rect(4.5f * Screen.width / 9.5f, Screen.height / 30, Screen.width / 10, Screen.height / 15), player_3_name);
		GUI.Label(new Rect(Screen.width / 10.5f, Screen.height / 30, Screen.width / 10, Screen.height / 15), player_4_name);
		GUI.skin = Menuskin;
		// Empty labels in the top and bottom 20-pixel strips draw the skin's label background
		// behind the menu bar and along the bottom edge.
		GUI.Label(new Rect(0, 0, Screen.width, 20), string.Empty);
		GUI.Label(new Rect(0, Screen.height - 20, Screen.width, 20), string.Empty);
		if (about == true || instruction == true || se_name == true)
				GUI.enabled = false;
		else
				GUI.enabled = true;
		// Reset to 12 on every pass, because the window methods set this same skin's button font
		// to 22.
		GUI.skin.button.fontSize = 12;
		// The three tabs are exclusive: opening one closes the other two and freezes time.
		if (GUI.Button(new Rect(0, 0, 50, 20), "Game")) {
				button1_click = true;
				button2_click = false;
				button3_click = false;
				Time.timeScale = 0;
		}
		if (GUI.Button(new Rect(50, 0, 50, 20), "Color")) {
				button2_click = true;
				button1_click = false;
				button3_click = false;
				Time.timeScale = 0;
		}
		if (GUI.Button(new Rect(100, 0, 50, 20), "Help")) {
				button3_click = true;
				button1_click = false;
				button2_click = false;
				Time.timeScale = 0;
		}
		// Each empty label under a drop-down item draws the skin's backdrop behind that button.
		if (button1_click == true) {
				GUI.Label(new Rect(0, 20, 100, 30), string.Empty);
				if (GUI.Button(new Rect(0, 20, 100, 30), "New Game")) {
						Time.timeScale = 1f;
						Application.LoadLevel(0);
				}
				GUI.Label(new Rect(0, 50, 100, 30), string.Empty);
				// Leaves time frozen; it resumes only through the name window's OK.
				if (GUI.Button(new Rect(0, 50, 100, 30), "Set Name")) {
						se_name = true;
						button1_click = false;
				}
				GUI.Label(new Rect(0, 80, 100, 30), string.Empty);
				if (GUI.Button(new Rect(0, 80, 100, 30), "Exit Game")) {
						Time.timeScale = 1f;
						Application.Quit();
				}
		}
		// A color choice applies at once, closes this drop-down and resumes time.
		if (button2_click == true) {
				GUI.Label(new Rect(50, 20, 100, 30), string.Empty);
				if (GUI.Button(new Rect(50, 20, 100, 30), "Black")) {
						PlayerPrefs.SetInt("Background", 1);
						((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = Board_Black;
						Time.timeScale = 1f;
						button2_click = false;
				}
				GUI.Label(new Rect(50, 50, 100, 30), string.Empty);
				if (GUI.Button(new Rect(50, 50, 100, 30), "Blue")) {
						PlayerPrefs.SetInt("Background", 2);
						((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = Board_Blue;
						Time.timeScale = 1f;
						button2_click = false;
				}
				GUI.Label(new Rect(50, 80, 100, 30), string.Empty);
				if (GUI.Button(new Rect(50, 80, 100, 30), "Green")) {
						PlayerPrefs.SetInt("Background", 3);
						((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = Board_Green;
						Time.timeScale = 1f;
						button2_click = false;
				}
				GUI.Label(new Rect(50, 110, 100, 30), string.Empty);
				if (GUI.Button(new Rect(50, 110, 100, 30), "Red")) {
						PlayerPrefs.SetInt("Background", 4);
						((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = Board_Red;
						Time.timeScale = 1f;
						button2_click = false;
				}
				GUI.Label(new Rect(50, 140, 100, 30), string.Empty);
				if (GUI.Button(new Rect(50, 140, 100, 30), "Wood")) {
						PlayerPrefs.SetInt("Background", 5);
						((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = Board_wood;
						Time.timeScale = 1f;
						button2_click = false;
				}
		}
		// Both items close the drop-down but keep time frozen until their window's OK is pressed.
		if (button3_click == true) {
				GUI.Label(new Rect(100, 20, 100, 30), string.Empty);
				if (GUI.Button(new Rect(100, 20, 100, 30), "Instruction")) {
						instruction = true;
						button3_click = false;
				}
				GUI.Label(new Rect(100, 50, 100, 30), string.Empty);
				if (GUI.Button(new Rect(100, 50, 100, 30), "About")) {
						about = true;
						button3_click = false;
				}
		}
		GUI.skin = Menuskin2;
		// A screen-sized invisible button, drawn after the menu items so those items take their
		// clicks first; a click anywhere else closes every drop-down and resumes time.
		if (button1_click == true || button2_click == true || button3_click == true)
				if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty)) {
						button1_click = false;
						button2_click = false;
						button3_click = false;
						Time.timeScale = 1f;
				}
		// Re-enabled so the window opened below can take input even though the menu bar was
		// disabled.
		GUI.enabled = true;
		if (instruction == true) {
			GUI.skin = Menuskin;
			Rect r3 = new Rect(Screen.width /2-400, Screen.height/2-225, 800, 450);
			// All three windows use id 0, and the disabled menu bar stops a second one from
			// opening while one is shown.
			r3=GUI.Window(0, r3, DoMyWindow, string.Empty);
		}
		if (about == true) {
			GUI.skin = Menuskin2;
			Rect r3 = new Rect(Screen.width/2-400, Screen.height/2-225, 800, 450);
			r3=GUI.Window(0, r3, DoMyWindow2, string.Empty);
		}
		if (se_name == true) {
			GUI.skin = Menuskin3;
			Rect r3 = new Rect(Screen.width /2- 400, Screen.height/2-225, 800, 450);
			r3=GUI.Window(0, r3, DoMyWindow3, string.Empty);
		   }
	   
	}

	     /// <summary>
	     /// Body of the instruction window; its OK clears instruction and sets time back to normal
	     /// speed.
	     /// </summary>
	     public virtual void DoMyWindow(int windowID) {
	     	  GUI.skin = Menuskin;
	 		  GUI.skin.button.fontSize = 22;
			if(GUI.Button(new Rect(360, 360, 80, 50), "OK")){
			      instruction = false;
			      Time.timeScale = 1f;
			}
	    }

	     /// <summary>
	     /// Same as DoMyWindow but for the about flag.
	     /// </summary>
	     public virtual void DoMyWindow2(int windowID) {
	     	  GUI.skin = Menuskin;
	 		  GUI.skin.button.fontSize = 22;
			if(GUI.Button(new Rect(360, 360, 80, 50), "OK")){
			      about = false;
			      Time.timeScale = 1f;
			}
	    }
	    /// <summary>
	    /// Name editor: each field holds at most 8 characters.
	    /// </summary>
	    public virtual void DoMyWindow3(int windowID) {
	     	  GUI.skin = Menuskin3;
	     	  GUI.skin.label.fontSize=25;
	     	  GUI.skin.textField.fontSize=25;
	     	  GUI.Label (new Rect (280, 150, 150, 50), "Your Name: ");
	     	  player_1_name = GUI.TextField (new Rect (420, 150, 150, 35), player_1_name, 8);
	     	  // Saved on every GUI pass while the window is open, so edits persist without waiting
	     	  // for OK.
	     	  PlayerPrefs.SetString("Player1", player_1_name);
	     	  GUI.Label (new Rect (247, 185, 200, 50), "Partner Name: ");
	     	  player_3_name = GUI.TextField (new Rect(420, 185, 150, 35), player_3_name, 8);
	     	  PlayerPrefs.SetString("Player3", player_3_name);
	     	  GUI.Label (new Rect (220, 220, 200, 50), "Opponent Name: ");
	     	  player_2_name = GUI.TextField (new Rect(420, 220, 150, 35), player_2_name, 8);
	     	  PlayerPrefs.SetString("Player2", player_2_name);
	     	  GUI.Label (new Rect (220, 255, 200, 50), "Opponent Name: ");
	     	  player_4_name = GUI.TextField (new Rect (420, 255, 150, 35), player_4_name, 8);
	     	  PlayerPrefs.SetString("Player4", player_4_name);
	 		  GUI.skin = Menuskin;
	 		  GUI.skin.button.fontSize = 22;
			// OK only closes the window, since the names are already stored.
			if(GUI.Button(new Rect(360, 330, 80, 50), "OK")){
			      se_name = false;
			      Time.timeScale = 1f;
			}
	    }
		}
