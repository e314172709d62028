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
}
