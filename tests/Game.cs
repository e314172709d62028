using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the start's scene in the engine stand-in's frame loop, with its own saved preferences.
public sealed class Game : IDisposable
{
    // Four hands of eight: the first four cards of each are dealt first, the seventh of player 1
    // is the seven card. Every hand has a jack and a point card; with diamond trump there is no
    // marriage, with heart trump player 1 holds king and queen.
    public static readonly string[] Deal =
    {
        "cj c9 ca c10 d7 d8 hk hq",
        "dj d9 da d10 s7 s8 c7 h7",
        "hj h9 ha h10 dk sq c8 h8",
        "sj s9 sa s10 sk dq ck cq",
    };

    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid());

    public Game()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
        Restart();
    }

    public void Restart()
    {
        Engine.Load(Scene.Build);
        Engine.Frame();
    }

    public void Dispose() => File.Delete(prefs);

    public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
    public Card_suffling Dealer => Get<Card_suffling>("Play Card");
    public Play Play => Get<Play>("Play Card");
    public Tram_control Trump => Get<Tram_control>("Tram Card");

    public static bool Shows(string text) => Engine.Drawn.Any(d => d.EndsWith("\"" + text.Replace("\n", "\\n") + "\""));

    public static bool Offers(string label) => Engine.Drawn.Any(d => d.TrimStart() == "button \"" + label.Replace("\n", "\\n") + "\"");

    // Each input's frame, then one more that draws what it brought.
    public void Press(string label)
    {
        Assert.True(Offers(label), "no enabled button " + label);
        Engine.Press(label);
        Engine.Frame();
        Engine.Frame();
    }

    public void Click(string name)
    {
        Engine.Click(name);
        Engine.Frame();
        Engine.Frame();
    }

    public void Wait(float seconds) => Engine.Wait(seconds);

    public void WaitFor(Func<bool> done, float seconds = 30)
    {
        for (int i = 0; i < seconds / Engine.FrameStep && !done(); i++)
            Engine.Frame();
        Assert.True(done(), "timed out");
    }

    public static SpriteRenderer Card(string name) => Get<SpriteRenderer>(name);

    public static string[] Cards => Engine.Objects.Where(o => o.transform.parent != null).Select(o => o.name).ToArray();

    // The cards whose sorting orders fall in player 1..4's two slot bands.
    public static string[] Hand(int player) => Cards.Where(c => Card(c).sortingOrder < 32 && Card(c).sortingOrder % 16 / 4 == player - 1).ToArray();

    // Lays the four hands on the slots the first division would have given them.
    public static void Arrange(string[] hands)
    {
        for (int p = 0; p < 4; p++)
        {
            var cards = hands[p].Split(' ');
            for (int k = 0; k < 8; k++)
                Card(cards[k]).sortingOrder = (k < 4 ? 0 : 16) + 4 * p + k % 4;
        }
    }

    // New Deal on the given hands, player 1 bids 28 and names the trump; after the double
    // window, Next Deal.
    public void StartPlay(string trump = "Diamond", string[] hands = null)
    {
        Press("New Deal");
        Arrange(hands ?? Deal);
        Press("28");
        WaitFor(() => Shows("Set Trump"));
        Press(trump);
        WaitFor(() => Offers("OK"));
        Press("OK");
        Press("Next Deal");
    }

    public bool PlayerOnesTurn => Dealer.game_on && Play.current_player == 1 && Play.play_again && Play.no_of_play < 4 && Time.timeScale != 0;

    // Plays player 1's first card that is taken, closing the windows that a refused card opens.
    public void PlayAnyCard()
    {
        foreach (var card in Hand(1))
        {
            int before = Play.no_of_play;
            Click(card);
            if (Play.no_of_play != before)
                return;
            Press("ok");
        }
        Assert.Fail("no card of player 1 was taken");
    }
}
