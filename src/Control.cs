using UnityEngine;


[System.Serializable] 

public class Control : MonoBehaviour {

    public Play play;
    public Card_suffling card_suffling;
    public Tram_control tram_control;
	public AudioClip click;
    public Sprite defaultsprite;
    public Sprite spriteImage1;
    
    

	// Use this for initialization
	
    
    

	public void  Start (){
        // Looks up sibling components by scene object name, so renaming "Play Card" or "Tram Card"
        // in the scene breaks these lookups.
        card_suffling = (Card_suffling)GameObject.Find("Play Card").GetComponent(typeof(Card_suffling));
        play = (Play)GameObject.Find("Play Card").GetComponent(typeof(Play));
        tram_control = (Tram_control)GameObject.Find("Tram Card").GetComponent(typeof(Tram_control));
        // The sprite set in the scene is kept as the hidden face before switching to spriteImage1,
        // so this order must stay.
        defaultsprite = (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite;
        (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = spriteImage1;
	
	}
	
	// Update is called once per frame
	public void Update () {
        // Sorting orders 0-3 and 16-19 show the default sprite; every other order from 4 to 31
        // shows spriteImage1.
        if ((GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sortingOrder > 31 ||
            (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sortingOrder < 4 ||
            ((GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sortingOrder >= 16 && (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sortingOrder < 20))

            (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = defaultsprite;
        else
            (GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = spriteImage1;
	
	}

    // Player 1 plays this card by clicking it: on their turn in a running game, while fewer than
    // four cards lie on the board and time runs, and only from their hand (orders 0-3 and 16-19).
    void OnMouseDown ()
    {
        SpriteRenderer card = GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
        if (!card_suffling.game_on || play.current_player != 1 || play.no_of_play > 3 || !play.play_again || Time.timeScale == 0)
            return;
        if (!(card.sortingOrder < 4 || (card.sortingOrder >= 16 && card.sortingOrder < 20)))
            return;

        if (play.card_name == "0")
            play.card_name = gameObject.name;
        else if (gameObject.name[0] != play.card_name[0])
        {
            // Off the led suit: refused, with the Wrong Move window, while a card of it is in hand.
            play.player_1();
            if (play.illigal_move)
                return;
            // Having asked for the trump, player 1 must play a trump while holding one.
            char trump = "0cdhs"[card_suffling.final_tram];
            if (tram_control.tram_show_by_you && tram_control.show_tram && gameObject.name[0] != trump)
                foreach (Transform t in play.gameObject.GetComponentsInChildren(typeof(Transform)))
                    if (t.gameObject.name.Length < 4 && t.gameObject.name[0] == trump)
                    {
                        int order = (t.gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sortingOrder;
                        if (order < 4 || (order >= 16 && order < 20))
                        {
                            play.pause2 = true;
                            Time.timeScale = 0;
                            return;
                        }
                    }
        }

        play.player_1_card = gameObject.name;
        tram_control.tram_show_by_you = false; // the must-trump rule holds only in the trick asked in
        card.sortingOrder = play.no_of_play + 4 * (play.how_many_times + 1) + 32;
        card_suffling.allingment();
        transform.position = new Vector3(0.6f, -0.45f, 0);
        audio.clip = click;
        audio.Play();
        audio.loop = false;
        play.current_player = play.current_player + 1; // this means next player play
        play.no_of_play = play.no_of_play + 1;
    }
}
