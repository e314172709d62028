/*
 * Handles the trump for player 1. When player 1 is top caller it draws a suit picker, and it shows
 * the chosen or already-set trump on this object's SpriteRenderer. It also pauses the game with a
 * "Wrong Move" window when the trump card is clicked at a refused moment. Update maps
 * card_suffling.final_tram codes 1-4 to the club, diamond, heart and spade sprites, and when
 * player 1 calls it writes tramcode_by_you back into final_tram. OnMouseDown pauses by setting
 * Time.timeScale to 0 and halt to false, and the window's ok button restores both.
 */
using UnityEngine;

public class Tram_control : MonoBehaviour {

	public Card_suffling card_suffling;
	public Play play;
    public GUISkin Menuskin;
	public GUISkin skin1;
	public GUISkin skin2;
	public GUISkin skin3;
	public GUISkin skin4;
    public AudioClip no;
    
    
    public int sound_play_temp;

    
    public Sprite defaultsprite;
    public Sprite sprite_club;
	public Sprite sprite_diamond;
	public Sprite sprite_heart;
	public Sprite sprite_spade;
    public Sprite tram_sprite;
	public bool show_tram = false;
    public bool temp = false;
	public int tramcode_by_you = 0;
	/// <summary>
	/// Stays true while no wrong-move pause is pending; OnMouseDown clears it and the window's ok
	/// button sets it back.
	/// </summary>
	public bool halt = true;
	public bool tram_show_by_you = false;
	public  bool seven_tram = false;



	void Start ()
	{

		card_suffling = (Card_suffling) GameObject.Find ("Play Card").GetComponent (typeof(Card_suffling));
		play = (Play) GameObject.Find ("Play Card").GetComponent (typeof(Play));
        defaultsprite = ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).sprite;

	}
	
	// Update is called once per frame


	void Update ()
	{



		// While second_divition holds, show_tram is forced false on every frame, so the renderer
		// shows defaultsprite whatever the trump is.
		if( card_suffling.second_divition == true ) 
		{
			
			show_tram = false;
			
			// For callers 2, 3 or 4 the sprite follows final_tram; a code outside 1-4 leaves
			// tram_sprite as it was.
			if (card_suffling.top_caller == 2 || card_suffling.top_caller == 3 || card_suffling.top_caller == 4)
			{
				
				if (card_suffling.final_tram == 1)
					tram_sprite = sprite_club;
				else if (card_suffling.final_tram == 2)		
					tram_sprite = sprite_diamond;
				else if (card_suffling.final_tram == 3)		
					tram_sprite = sprite_heart;
				else if (card_suffling.final_tram == 4)		
					tram_sprite = sprite_spade;
				

			}
			
			
			// For caller 1 the flow reverses and the pick becomes final_tram: pressing Heart sets
			// tramcode_by_you to 3, which selects the heart sprite and sets final_tram to 3. While
			// tramcode_by_you is still 0, nothing changes.
			if (card_suffling.top_caller == 1)
			{
				
				if (tramcode_by_you == 1) 
				{
					tram_sprite = sprite_club;
					card_suffling.final_tram = 1;
				}
				
				else if (tramcode_by_you == 2) 
				{
					tram_sprite = sprite_diamond;
					card_suffling.final_tram = 2;
				}
				
				else if (tramcode_by_you == 3) 
				{
					tram_sprite = sprite_heart;
					card_suffling.final_tram = 3;
				}
				
				else if (tramcode_by_you == 4) 
				{
					tram_sprite = sprite_spade;
					card_suffling.final_tram = 4;
				}
				
			}
		}

		if (show_tram == true)
			((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).sprite = tram_sprite;
		else if (!show_tram)
			((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).sprite = defaultsprite;
	}

	void OnMouseDown()
	{

        // Clicks are ignored while the game is paused, so a second click cannot stack another
        // pause.
        if(Time.timeScale != 0)
        { 
		    // With the trump hidden, player 1 to act and no_of_play at 0, the click is refused:
		    // halt goes false and the block below pauses the game.
		    if( card_suffling.game_on == true && !show_tram && play.current_player == 1 && play.no_of_play == 0 && play.play_again == true) 
				halt = false ; 
		    else if(card_suffling.game_on == true && !show_tram && play.current_player == 1 && play.play_again == true)
            {

                // In the other cases play.tram_play_check() runs first and halt is read only after
                // it returns; if halt is still true, tram_show_by_you is set.
                play.tram_play_check();
                if (halt == true)
                    tram_show_by_you = true;
            }
            if (!halt)
                Time.timeScale = 0;
            

        }
    }

	
	void OnGUI () {



		if(card_suffling.top_caller == 1 && temp == true && card_suffling.second_divition == true )
		{
			
			GUI.skin = Menuskin;
			// Font sizes scale against a width of 273 with integer division: a width of 1092 gives
			// 10*1092/273 = 40, and a width of 800 gives 8000/273 = 29.
			GUI.skin.box.fontSize = 10*Screen.width/273 ;
			GUI.Box (new Rect (Screen.width * 0.355f, Screen.height * 0.25f, Screen.width * 0.27f, Screen.height * 0.5f), "Set Trump");
			
			GUI.skin = skin1;
			
			if (GUI.Button (new Rect (Screen.width * 0.363f, Screen.height * 0.36f, Screen.width * 0.08f, Screen.height * 0.19f), "Club"))
            {
                tramcode_by_you = 1;
                // Each suit button records its code (1-4) and clears temp, which hides the picker
                // on the next pass.
                temp = false;
			}

			// This runs after skin1's button is drawn and before the switch to skin2, so it sizes
			// skin1's button from the next OnGUI pass onward.
			GUI.skin.button.fontSize = 4*Screen.width/273 ;
			
			GUI.skin = skin2;
			if (GUI.Button (new Rect (Screen.width * 0.447f, Screen.height * 0.36f, Screen.width * 0.08f, Screen.height * 0.19f), "Diamond"))
            {
                tramcode_by_you = 2;
                temp = false;
			}
			
			GUI.skin.button.fontSize = 4*Screen.width/273 ;
			
			GUI.skin = skin3;
			if (GUI.Button (new Rect (Screen.width * 0.363f, Screen.height * 0.555f, Screen.width * 0.08f, Screen.height * 0.19f), "Heart"))
			{
                tramcode_by_you = 3;
                temp = false;
			}
			
			GUI.skin.button.fontSize = 4*Screen.width/273 ;
			
			GUI.skin = skin4;
			if (GUI.Button (new Rect (Screen.width * 0.447f, Screen.height * 0.555f, Screen.width * 0.08f, Screen.height * 0.19f), "Spade"))
			{
				tramcode_by_you = 4;
				temp = false;
			}
			
			GUI.skin.button.fontSize = 4*Screen.width/273 ;
			
			GUI.skin = Menuskin;
			GUI.skin.button.fontSize = 6*Screen.width/273 ;
			
			if (GUI.Button (new Rect (Screen.width * 0.53f, Screen.height * 0.36f, Screen.width * 0.09f, Screen.height * 0.385f), "7'th\nCard\nTrump"))
			{
				// The seventh-card option sets seven_tram instead of a suit code and leaves
				// tramcode_by_you unchanged.
				seven_tram = true;
				temp = false;
				
			}

		}
        // The wrong-move window needs both a paused game and halt == false.
        if (Time.timeScale == 0 && !halt)
        {
            GUI.skin = Menuskin;
            Rect windowRect = new Rect(Screen.width / 2 - 150, Screen.height / 2 - 100, 300, 200);
            windowRect = GUI.Window(1, windowRect, DoMyWindow, "");
        }
	
	}
    void DoMyWindow(int windowID)
    {


        // Plays the refusal clip once per wrong move; the ok button re-arms the counter.
        if(sound_play_temp == 0) 
	    {
            audio.clip = no;
            audio.Play();
            audio.loop = false;
            sound_play_temp++;

        }

        GUI.skin = Menuskin;
        GUI.skin.label.fontSize = 30;

        GUI.Label(new Rect(0, 0, 300, 50), "Wrong Move");
        GUI.skin.label.fontSize = 25;

        GUI.Label(new Rect(80, 45, 220, 100), "You can not know\n the trump now");
        GUI.skin.button.fontSize = 20;

        if (GUI.Button(new Rect(180, 140, 60, 40), "ok"))
        {
            // Undoing either condition would close the window; both are restored so that
            // OnMouseDown accepts clicks again.
            Time.timeScale = 1f;
            halt = true;
            sound_play_temp = 0;

        }
    }


}
