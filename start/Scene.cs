// Builds the scene that the scripts look for by name, as the editor would have, with blank
// placeholder sprites, skins and sounds, and sets the public fields the editor would have set.
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// Each letter starts a card name. Four suits times the eight ranks gives the 32 cards built
    /// below.
    /// </summary>
    public const string Suits = "cdhs";
    public static readonly string[] Ranks = { "7", "8", "9", "10", "j", "q", "k", "a" };

    /// <summary>
    /// Only the name is set on these placeholders, and the name is all that Look, the tests and the
    /// Play calls to AudioSource record.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };
    static AudioClip Clip(string name) => new AudioClip { name = name };
    static GUISkin Skin(string name) => new GUISkin { name = name };

    public static void Build()
    {
        // Camera.main finds the camera by this exact name.
        var camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<Screen_Resolation>();

        var background = new GameObject("Background");
        background.AddComponent<SpriteRenderer>();
        var board = background.AddComponent<Background_change>();
        board.Menuskin = Skin("menu");
        board.Menuskin2 = Skin("menu 2");
        board.Menuskin3 = Skin("menu 3");
        board.Board_Black = Art("board black");
        board.Board_Blue = Art("board blue");
        board.Board_Green = Art("board green");
        board.Board_Red = Art("board red");
        board.Board_wood = Art("board wood");

        // Play Card holds both Card_suffling and Play, and the tests reach both by this name.
        var playCard = new GameObject("Play Card");
        playCard.AddComponent<AudioSource>();
        var dealer = playCard.AddComponent<Card_suffling>();
        dealer.Menuskin = Skin("menu");
        dealer.Menuskin2 = Skin("menu 2");
        dealer.Menuskin3 = Skin("menu 3");
        dealer.warning = Clip("warning");
        dealer.marriage = Clip("marriage");
        dealer.begin_sound = Clip("begin");
        var play = playCard.AddComponent<Play>();
        play.Menuskin = Skin("menu");
        play.Menuskin2 = Skin("menu 2");
        play.no_no_no = Clip("no no no");
        play.hit = Clip("hit");
        play.click = Clip("click");
        play.grab = Clip("grab");
        // All cards and the Tram Card share one sprite named "back". Tests read a card as face
        // down when its sprite name is "back".
        var back = Art("back");
        int index = 0;
        foreach (char suit in Suits)
            foreach (string rank in Ranks)
            {
                // A char plus a string concatenates, so 'h' + "10" names the card "h10".
                var card = new GameObject(suit + rank);
                // Having a parent is what marks an object as a card to Program.Look and to
                // Game.Cards.
                card.transform.parent = playCard.transform;
                var face = card.AddComponent<SpriteRenderer>();
                face.sprite = Art(card.name);
                // Orders run 0 to 31 in suit then rank order: c7 is 0, d7 is 8 and sa is 31.
                face.sortingOrder = index++;
                // Every card starts at x 0.56. Tests treat a card still at 0.56 as undealt.
                card.transform.position = new Vector3(0.56f, 0, 0);
                card.AddComponent<AudioSource>();
                var control = card.AddComponent<Control>();
                control.spriteImage1 = back;
                control.click = Clip("click");
            }

        var tramCard = new GameObject("Tram Card");
        tramCard.AddComponent<SpriteRenderer>().sprite = back;
        tramCard.AddComponent<AudioSource>();
        var trump = tramCard.AddComponent<Tram_control>();
        trump.Menuskin = Skin("menu");
        trump.skin1 = Skin("club");
        trump.skin2 = Skin("diamond");
        trump.skin3 = Skin("heart");
        trump.skin4 = Skin("spade");
        trump.no = Clip("no");
        trump.sprite_club = Art("club");
        trump.sprite_diamond = Art("diamond");
        trump.sprite_heart = Art("heart");
        trump.sprite_spade = Art("spade");

        // Two score objects get Point_card_control and two get Point_t2_control, each with the
        // same skins and sounds.
        foreach (string name in new[] { "h6", "s6", "c6", "d6" })
        {
            var score = new GameObject(name);
            score.AddComponent<SpriteRenderer>().sprite = Art(name);
            score.AddComponent<AudioSource>();
            if (name == "h6" || name == "s6")
            {
                var team1 = score.AddComponent<Point_card_control>();
                team1.Menuskin = Skin("menu");
                team1.Menuskin2 = Skin("menu 2");
                team1.win = Clip("win");
                team1.lose = Clip("lose");
                team1.clap = Clip("clap");
                team1.aah = Clip("aah");
            }
            else
            {
                var team2 = score.AddComponent<Point_t2_control>();
                team2.Menuskin = Skin("menu");
                team2.Menuskin2 = Skin("menu 2");
                team2.win = Clip("win");
                team2.lose = Clip("lose");
                team2.clap = Clip("clap");
                team2.aah = Clip("aah");
            }
        }

        var arrow = new GameObject("arrow");
        arrow.AddComponent<SpriteRenderer>().sprite = Art("arrow");
        arrow.AddComponent<arrow_control>();
    }
}
