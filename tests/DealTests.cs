/*
 * Tests the dealing, calling, trump choice and doubling steps by driving the scene through the
 * Game helper. Each test builds a fresh scene with its own preferences file, presses labels and
 * waits frame by frame. It replaces the random deal by setting sorting orders with Game.Arrange,
 * then asserts on drawn text and on the Card_suffling fields. The trump numbers these tests expect
 * are club 1, diamond 2, heart 3 and spade 4.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DealTests
{
    // Players 2, 3 and 4 are first dealt cards without points, so they pass.
    static readonly string[] Weak =
    {
        "cj c9 ca c10 dj d9 da d10",
        "c7 c8 cq ck hj h9 ha h10",
        "d7 d8 dq dk sj s9 sa s10",
        "h7 h8 hq hk s7 s8 sq sk",
    };

    // Player 2's first four call exactly 16; players 3 and 4 first hold no point card.
    static readonly string[] Doubling =
    {
        "cj c9 ca c10 dk hk s8 sk",
        "s9 c7 d7 h7 dj d9 ck sa",
        "c8 d8 h8 s7 hj h9 da d10",
        "cq dq hq sq sj ha h10 s10",
    };

    [Fact]
    public void NewDealGivesFourCardsEach_PlayerOnesFacesShownAndTheCallBoxOpen()
    {
        using var game = new Game();
        game.Press("New Deal");
        // Right after New Deal, orders below 16 are the first four slots of each of the four
        // players, which gives 16 cards.
        var dealt = Game.Cards.Where(c => Game.Card(c).sortingOrder < 16).ToArray();
        Assert.Equal(16, dealt.Length);
        foreach (var card in dealt)
        {
            int order = Game.Card(card).sortingOrder;
            // Orders 0 to 3 are player 1's slots, so only those show their own face.
            Assert.Equal(order < 4 ? card : "back", Game.Card(card).sprite.name);
            Assert.NotEqual(0.56f, GameObject.Find(card).transform.position.x);
        }
        Assert.True(Game.Shows("Call"));
        Assert.True(Game.Offers("16") && Game.Offers("28") && Game.Offers("Pass"));

        // At a top call of 28 that player 1 may not match, only Pass is on.
        (game.Dealer.max_call, game.Dealer.stay_on_caller) = (28, 2);
        Engine.Frame();
        Assert.Contains("button (disabled) \"28\"", Engine.Drawn);
        game.Press("Pass");
        Assert.True(game.Dealer.player_1_pass);
    }

    [Fact]
    public void ComputersAnswerAfterThinking_UpToATopCallerWithItsBidSuit()
    {
        using var game = new Game();
        game.Press("New Deal");
        // Arranging after New Deal replaces the random deal with Game.Deal before any call is
        // made.
        Game.Arrange(Game.Deal);
        game.Press("16");
        Assert.True(Game.Shows("Player 2 is thinking"));
        // The wait ends when play returns to player 1 after a higher bid or when the second
        // division has begun, whichever comes first.
        game.WaitFor(() => game.Dealer.call_player_1 || game.Dealer.second_divition);
        if (game.Dealer.call_player_1)
        {
            // A computer has bid above 16: 16 is off, the top call may be matched, higher is on.
            Assert.Contains("button (disabled) \"16\"", Engine.Drawn);
            // Concatenating with "" turns the int into the label text that Offers compares.
            Assert.True(Game.Offers("" + game.Dealer.max_call) && Game.Offers("" + (game.Dealer.max_call + 1)));
            game.Press("Pass");
        }
        // 120 seconds allows up to 6000 frames for the computers to finish calling.
        game.WaitFor(() => game.Dealer.second_divition, 120);
        int caller = game.Dealer.top_caller;
        Assert.InRange(caller, 2, 4);
        // Each computer's first four are of one suit: diamond, heart, spade for players 2, 3, 4.
        Assert.Equal(caller, game.Dealer.final_tram);
        Engine.Frame();
        // Shows compares the end of a drawn line and escapes the line break, as Draw does.
        Assert.True(Game.Shows("Top Caller: Player " + caller + "\nTop Call: " + game.Dealer.max_call));
    }

    [Fact]
    public void AllPlayersPass_PlayAgainDealsAnew()
    {
        using var game = new Game();
        game.Press("New Deal");
        Game.Arrange(Weak);
        game.Press("Pass");
        game.WaitFor(() => Game.Shows("All Player Passed"));
        Assert.Equal(4, game.Dealer.pass_call);
        game.Press("Play Again");
        Assert.True(Game.Offers("New Deal"));
        // After Play Again every card is back at the pile's x of 0.56.
        Assert.All(Game.Cards, c => Assert.Equal(0.56f, GameObject.Find(c).transform.position.x));
    }

    [Fact]
    public void TopCallerPlayerOnePicksTheTrump()
    {
        using var game = new Game();
        game.Press("New Deal");
        Game.Arrange(Game.Deal);
        game.Press("28");
        game.WaitFor(() => Game.Shows("Set Trump"));
        Assert.True(Game.Offers("Club") && Game.Offers("Diamond") && Game.Offers("Spade") && Game.Offers("7'th\nCard\nTrump"));
        // OK stays hidden until a trump suit is picked.
        Assert.False(Game.Offers("OK"));
        game.Press("Heart");
        // Heart maps to 3, which matches the order club 1, diamond 2, heart 3, spade 4 seen in the
        // other tests.
        Assert.Equal(3, game.Dealer.final_tram);
        Assert.Equal("heart", game.Trump.tram_sprite.name);
        Assert.True(Game.Shows("Top Caller: Player 1\nTop Call: 28"));
    }

    [Fact]
    public void DoubleWindow_ComputerDoublesPlayerOneRedoubles_OkBringsNextDeal()
    {
        using var game = new Game();
        game.Press("New Deal");
        Game.Arrange(Doubling);
        game.Press("16");
        game.WaitFor(() => Game.Shows("Set Trump"));
        game.Press("Club");
        Assert.True(game.Dealer.player_2_double);
        Assert.True(Game.Shows("Player 2 set double"));
        game.Press("Set Re-double");
        Assert.True(game.Dealer.re_double);
        Assert.False(Game.Offers("Set Re-double"));
        Assert.False(Game.Offers("Next Deal"));
        game.Press("OK");
        game.Press("Next Deal");
        // After Next Deal, player 1's two bands hold all eight cards, face up.
        Assert.Equal(8, Game.Hand(1).Length);
        Assert.All(Game.Hand(1), c => Assert.Equal(c, Game.Card(c).sprite.name));
        Assert.All(Game.Hand(3), c => Assert.Equal("back", Game.Card(c).sprite.name));
        Assert.True(game.Dealer.game_on);
        Assert.True(Game.Shows("Your Turn"));
    }

    [Fact]
    public void PlayerOneMayDoubleAComputerTopCall()
    {
        using var game = new Game();
        game.Press("New Deal");
        Game.Arrange(Doubling);
        game.Press("Pass");
        game.WaitFor(() => Game.Offers("Set double"));
        Assert.Equal(2, game.Dealer.top_caller);
        game.Press("Set double");
        Assert.True(game.Dealer.player_1_double);
        Assert.False(Game.Offers("Set double"));
    }

    [Fact]
    public void SevenCardTrump_SetsTheSeventhCardAsideAndItsSuitAsTrump()
    {
        using var game = new Game();
        // Player 1's seventh card in Game.Deal is hk, so the trump is heart (3). Sorting order 100
        // takes it out of Hand, which then counts 7, and the Tram Card stays face down.
        game.StartPlay("7'th\nCard\nTrump");
        Assert.True(Game.Shows("7'th Card Trump\nTop Call: 28"));
        Assert.False(game.Dealer.game_on);
        Assert.Equal(100, Game.Card("hk").sortingOrder);
        Assert.Equal(3, game.Dealer.final_tram);
        Assert.Equal("heart", game.Trump.tram_sprite.name);
        Assert.Equal("back", Game.Get<SpriteRenderer>("Tram Card").sprite.name);
        game.Press("OK");
        Assert.True(game.Dealer.game_on);
        Assert.Equal(7, Game.Hand(1).Length);
    }

    [Fact]
    public void ComputerCall_PassesWithoutPoints_BidsItsStrongestSuit()
    {
        using var game = new Game();
        Game.Arrange(Weak);
        // The argument lines up with the first sorting order of four slots in Arrange's layout. 4
        // is player 2's first four (c7 c8 cq ck), while 0 and 16 are player 1's first four clubs
        // and second four diamonds.
        game.Dealer.call_by_card(4);
        Assert.Equal(0, game.Dealer.call);
        game.Dealer.call_by_card(0);
        Assert.Equal(1, game.Dealer.tram);
        Assert.InRange(game.Dealer.call, 20, 28);
        game.Dealer.call_by_card(16);
        Assert.Equal(2, game.Dealer.tram);
    }

    [Fact]
    public void DealChecks_RaiseEachCancelFlag_AndNoneOnAPlainDeal()
    {
        using var game = new Game();
        var dealer = game.Dealer;
        // Each check re-lays all four hands and sets the trump, so no state from an earlier check
        // is relied on.
        void Check(string[] hands, int trump)
        {
            Game.Arrange(hands);
            dealer.final_tram = trump;
            dealer.legal_play_check();
        }

        Check(Game.Deal, 2);
        Assert.False(dealer.cancle_play || dealer.cancle_play2);

        // Player 1 holds all four jacks here, so jack_no_1 counts 4.
        Check(new[] { "cj dj hj sj d7 d8 hk hq", "c9 d9 da d10 s7 s8 c7 h7", "ca h9 ha h10 dk sq c8 h8", "c10 s9 sa s10 sk dq ck cq" }, 2);
        Assert.Equal(4, dealer.jack_no_1);
        Assert.True(dealer.cancle_play);

        Check(new[] { "cj c9 ca c10 d7 d8 hk hq", "dj d9 da d10 s7 s8 c7 c8", "hj h9 ha h10 dk sq h7 h8", "sj s9 sa s10 sk dq ck cq" }, 3);
        Assert.True(dealer.team_1_tram);
        Assert.False(dealer.team_2_tram);
        Assert.True(dealer.cancle_play);
        Assert.False(dealer.cancle_play2);

        // Here player 2 holds c7 c8 ck cq s7 s8 h7 h8, and only that player is flagged as having
        // no point card.
        Check(new[] { "cj c9 ca c10 d7 d8 hk hq", "c7 c8 ck cq s7 s8 h7 h8", "hj h9 ha h10 dk dq sq sk", "sj s9 sa s10 dj d9 da d10" }, 1);
        Assert.True(dealer.player_2_no_point);
        Assert.False(dealer.player_1_no_point || dealer.player_3_no_point || dealer.player_4_no_point);
        Assert.True(dealer.cancle_play2);
        Assert.False(dealer.cancle_play);
    }

    [Fact]
    public void NextDealWithFourJacksInAHandIsCancelledWithPlayAgain()
    {
        using var game = new Game();
        // The four-jack deal of the check above, now reached through the buttons. Next Deal then
        // stops before play, with game_on false and the message shown.
        game.StartPlay("Diamond", new[] { "cj dj hj sj d7 d8 hk hq", "c9 d9 da d10 s7 s8 c7 h7", "ca h9 ha h10 dk sq c8 h8", "c10 s9 sa s10 sk dq ck cq" });
        Assert.False(game.Dealer.game_on);
        Assert.True(Game.Shows("Player 1 has 4 Jack"));
        game.Press("Play Again");
        Assert.True(Game.Offers("New Deal"));
    }
}
