/*
 * Drives the card game through a test harness: each fact builds a fresh Game in a using block,
 * starts play, then clicks cards, presses buttons and advances frames or waits on conditions while
 * asserting on Play, Dealer and Trump fields and on what the scene shows. Some facts set fields
 * such as current_player or final_tram directly to reach a chosen turn or trump before waiting.
 * The last three facts call ranking, computer-choice and scoring code in isolation. Time.timeScale
 * is read as 0 while a popup is open and 1 once it is dismissed.
 */
using UnityEngine;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// Finds a scene object by name and returns its world position; a missing name makes
    /// GameObject.Find return null, so the transform access would throw.
    /// </summary>
    static Vector3 At(string name) => GameObject.Find(name).transform.position;

    [Fact]
    public void PlayerOnePlaysAClickedCardOfTheirHandOnTheirTurn()
    {
        using var game = new Game();
        game.StartPlay();
        Assert.True(Game.Shows("Your Turn"));
        // The next assertion expects dj not to count as a play: no_of_play stays 0.
        game.Click("dj");
        Assert.Equal(0, game.Play.no_of_play);
        // Drains the sounds collected so far, so the later Contains check sees only sounds from
        // the hq click.
        Engine.TakeSounds();
        game.Click("hq");
        // A card played by player one is expected at sortingOrder 36 and position (0.6, -0.45, 0);
        // it becomes the led card_name and the turn passes to player 2.
        Assert.Equal(36, Game.Card("hq").sortingOrder);
        Assert.Equal(new Vector3(0.6f, -0.45f, 0), At("hq"));
        Assert.Equal("hq", game.Play.card_name);
        Assert.Equal(2, game.Play.current_player);
        Assert.Contains("click", Engine.TakeSounds());
        // A click when it is not player one's turn must not play hk: no_of_play stays 1 and seven
        // cards remain after hq.
        game.Click("hk");
        Assert.Equal(1, game.Play.no_of_play);
        Assert.Equal(7, Game.Hand(1).Length);
    }

    [Fact]
    public void ComputersFollowSuit_TheTrickGoesToItsWinnersSeatAndPointsAndTheWinnerLeads()
    {
        using var game = new Game();
        game.StartPlay();
        game.Click("d7");
        // Waits for all four seats to play; the three computer cards asserted next all follow the
        // led diamond.
        game.WaitFor(() => game.Play.no_of_play == 4);
        Assert.Equal("dj", game.Play.player_2_card);
        Assert.Equal("dk", game.Play.player_3_card);
        Assert.Equal("dq", game.Play.player_4_card);
        // One frame lets the winner be computed: player 2's dj wins and the arrow moves to (1.7,
        // 0, 0).
        Engine.Frame();
        Assert.Equal(2, game.Play.high_card_player);
        Assert.Equal(new Vector3(1.7f, 0, 0), At("arrow"));
        Assert.True(Game.Get<SpriteRenderer>("arrow").enabled);
        // After 1.5 s no points have been added yet; once how_many_times reaches 1 the cards sit
        // at (5.5, 0, 0) and team 2 has 3 points.
        game.Wait(1.5f);
        Assert.Equal(0, game.Play.team_2_point);
        game.WaitFor(() => game.Play.how_many_times == 1, 1);
        Assert.Equal(new Vector3(5.5f, 0, 0), At("dj"));
        Assert.Equal(new Vector3(5.5f, 0, 0), At("d7"));
        Assert.Equal(3, game.Play.team_2_point);
        Assert.Equal(0, game.Play.team_1_point);
        Engine.Frame();
        Assert.True(Game.Shows("Point: 3"));
        // card_name reads "0" between tricks; the next lead equals player 2's card, so the winner
        // leads.
        game.WaitFor(() => game.Play.card_name != "0", 1);
        Assert.Equal(game.Play.card_name, game.Play.player_2_card);
    }

    [Fact]
    public void PlayerOneOffTheLedSuitWhileHoldingIt_WrongMoveAndNotPlayed()
    {
        using var game = new Game();
        game.StartPlay();
        // Forcing current_player to 2 lets the computers play first, so player one follows a led
        // dj.
        game.Play.current_player = 2;
        game.WaitFor(() => game.PlayerOnesTurn);
        Assert.Equal("dj", game.Play.card_name);
        // cj is off the led diamond while a diamond is held, so a pausing Wrong Move popup appears
        // and cj stays in the hand.
        game.Click("cj");
        Assert.True(Game.Shows("Wrong Move") && Game.Shows("Please play a") && Game.Shows("Diamond"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("cj", Game.Hand(1));
        // ok restores timeScale 1; d8 then follows suit and is the fourth play.
        game.Press("ok");
        Assert.Equal(1f, Time.timeScale);
        game.Click("d8");
        Assert.Equal(4, game.Play.no_of_play);
    }

    [Fact]
    public void TrumpRevealRefusedAtTheLeadAndWhileHoldingTheLedSuit()
    {
        using var game = new Game();
        game.StartPlay();
        // Asking for the trump while leading is refused with a popup.
        game.Click("Tram Card");
        Assert.True(Game.Shows("You can not know\n the trump now"));
        game.Press("ok");
        Assert.Equal(1f, Time.timeScale);
        // It is refused again while following with the led diamond in hand; show_tram stays false
        // and the sprite stays back.
        game.Play.current_player = 2;
        game.WaitFor(() => game.PlayerOnesTurn);
        game.Click("Tram Card");
        Assert.True(Game.Shows("You can not know\n the trump now"));
        Assert.False(game.Trump.show_tram);
        Assert.Equal("back", Game.Get<SpriteRenderer>("Tram Card").sprite.name);
    }

    [Fact]
    public void TrumpRevealGranted_PlayerOneMustPlayTrump_AndTheTrumpWins()
    {
        using var game = new Game();
        game.StartPlay();
        // With player 4 leading sj, the reveal is granted and the trump card turns to the diamond
        // sprite.
        game.Play.current_player = 4;
        game.WaitFor(() => game.PlayerOnesTurn);
        Assert.Equal("sj", game.Play.card_name);
        game.Click("Tram Card");
        Assert.Equal("diamond", Game.Get<SpriteRenderer>("Tram Card").sprite.name);
        // After asking, the non-trump cj is refused with a prompt for a Diamond; d8 is taken and
        // wins the trick for player 1, giving team 1 3 points.
        game.Click("cj");
        Assert.True(Game.Shows("Please play a") && Game.Shows("Diamond"));
        Assert.Contains("cj", Game.Hand(1));
        game.Press("ok");
        game.Click("d8");
        game.WaitFor(() => game.Play.how_many_times == 1);
        Assert.Equal(1, game.Play.high_card_player);
        Assert.Equal(3, game.Play.team_1_point);

        // A later trick, short of the led suit with a trump in hand, not asked: any card is taken.
        game.WaitFor(() => game.PlayerOnesTurn);
        // Forcing current_player to 4 again makes the computers lead s9 in the next trick.
        game.Play.current_player = 4;
        game.WaitFor(() => game.PlayerOnesTurn);
        Assert.Equal("s9", game.Play.card_name);
        Assert.Contains("d7", Game.Hand(1));
        // no_of_play 2 counts player 4's lead and player one's c9.
        game.Click("c9");
        Assert.DoesNotContain("c9", Game.Hand(1));
        Assert.Equal(2, game.Play.no_of_play);
    }

    [Fact]
    public void ComputerShortOfTheLedSuitAsksForTheTrumpThenTrumps()
    {
        using var game = new Game();
        game.StartPlay();
        // Leading hk leaves player 4 paused with player_4_card still "0" and a popup asking for
        // the trump.
        game.Click("hk");
        game.WaitFor(() => Game.Shows("Player 4 wants to") && Game.Shows("know the trump"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("0", game.Play.player_4_card);
        // ok sets show_tram; player 4 then plays dq and wins the trick.
        game.Press("ok");
        Assert.True(game.Trump.show_tram);
        game.WaitFor(() => game.Play.no_of_play == 4);
        Assert.Equal("dq", game.Play.player_4_card);
        Engine.Frame();
        Assert.Equal(4, game.Play.high_card_player);
    }

    [Fact]
    public void MarriageOfTrumpKingAndQueenMovesTheBidByFour()
    {
        using var game = new Game();
        // With Heart passed to StartPlay, revealing the trump on player one's turn reports a
        // marriage and sets max_call to 24, pausing until ok.
        game.StartPlay("Heart");
        game.Play.current_player = 4;
        game.WaitFor(() => game.PlayerOnesTurn);
        game.Click("Tram Card");
        Assert.True(Game.Shows("Player 1 got Marriage") && Game.Shows("Call decrease") && Game.Shows("to 24"));
        Assert.Equal(24, game.Dealer.max_call);
        Assert.Equal(0f, Time.timeScale);
        game.Press("ok");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Game.Shows("Player 1 got Marriage"));
    }

    [Fact]
    public void AWholeHandEndsInTheCallersPopupAndTheMatchScore_PastFiveTheMatchEnds()
    {
        using var game = new Game();
        // Both team-one match-score cards start at -5, so one lost hand takes them to -6.
        var team1 = Game.Get<Point_card_control>("h6");
        team1.point = -5;
        Game.Get<Point_card_control>("s6").point = -5;
        game.StartPlay();
        // Plays a whole hand, capped at 20000 steps: player one plays any card on its turn, an
        // offered ok is pressed, otherwise a frame advances, until h6 raises its popup.
        for (int i = 0; i < 20000 && !team1.gui_on; i++)
        {
            if (game.PlayerOnesTurn)
                game.PlayAnyCard();
            else if (Game.Offers("ok"))
                game.Press("ok");
            else
                Engine.Frame();
        }
        // Eight tricks hold 28 points in total; caller player 1 at call 28 gets fewer, so both
        // team-one cards drop from -5 to -6.
        Assert.Equal(8, game.Play.how_many_times);
        Assert.Equal(28, game.Play.team_1_point + game.Play.team_2_point);
        Engine.Frame();
        Assert.True(Game.Shows("Top Caller: Player 1") && Game.Shows("Top call: 28") && Game.Shows("Point gain: " + game.Play.team_1_point));
        Assert.True(game.Play.team_1_point < 28);
        Assert.Equal(-6, team1.point);
        Assert.Equal(-6, Game.Get<Point_card_control>("s6").point);
        // The first ok shows Lose; the second resets h6 to 0 and offers New Deal again.
        game.Press("ok");
        Assert.True(Game.Shows("Lose"));
        game.Press("ok");
        Assert.Equal(0, Game.Get<Point_card_control>("h6").point);
        Assert.True(Game.Offers("New Deal"));
    }

    [Fact]
    public void TrickRanking_LedSuitWinsUntilTheTrumpShows()
    {
        using var game = new Game();
        var play = game.Play;
        // final_tram 2 makes diamond the trump here, as the fourth trick below shows.
        game.Dealer.final_tram = 2;
        // Sets the lead and all four cards, toggles whether the trump is shown, then ranks the
        // cards and checks the winner.
        void Trick(string c1, string c2, string c3, string c4, bool shown, int winner)
        {
            play.card_name = c1;
            (play.player_1_card, play.player_2_card, play.player_3_card, play.player_4_card) = (c1, c2, c3, c4);
            game.Trump.show_tram = shown;
            play.card_value_assaign();
            play.high_card_check();
            Assert.Equal(winner, play.high_card_player);
        }

        // Jack beats ace, nine and ten, and ten beats king and queen; off-suit cards lose while
        // the trump is hidden, but d7 wins once it is shown.
        Trick("h10", "ha", "h9", "hj", false, 4);
        Trick("hk", "h10", "hq", "h8", false, 2);
        Trick("h7", "h8", "d7", "sj", false, 2);
        Trick("h7", "h8", "d7", "sj", true, 3);
        Trick("d8", "hj", "d7", "dq", true, 4);
    }

    [Fact]
    public void ComputerCardChoice_LeadsFollowsAsksAndTrumps()
    {
        using var game = new Game();
        var play = game.Play;
        game.Dealer.final_tram = 2;
        // With diamond as trump, leading picks sj and sets card_name; following c7 picks cq; with
        // no heart and the trump hidden, player 4 pauses to ask; once shown it trumps with d9, and
        // from a hand with no diamonds it plays c8.
        string[] hand = { "d9", "cq", "c8", "sj", "s7" };

        play.player_2_on(hand, 4);
        Assert.Equal("sj", play.player_2_card);
        Assert.Equal("sj", play.card_name);

        play.card_name = "c7";
        play.player_3_on(hand, 4);
        Assert.Equal("cq", play.player_3_card);

        play.card_name = "h7";
        play.player_4_on(hand, 4);
        Assert.Equal("0", play.player_4_card);
        Assert.True(play.pause_player_4);
        Assert.Equal(0f, Time.timeScale);

        game.Trump.show_tram = true;
        play.player_4_on(hand, 4);
        Assert.Equal("d9", play.player_4_card);
        play.player_4_on(new[] { "cq", "c8", "sj" }, 2);
        Assert.Equal("c8", play.player_4_card);
    }

    [Fact]
    public void HandScoring_WithDoubleAndRedouble()
    {
        using var game = new Game();
        var play = game.Play;
        var dealer = game.Dealer;
        // Forces a finished hand: game on, eight tricks, max_call 20, both teams on the given
        // points and the chosen double flags; two frames let the scoring run.
        void Score(int caller, int points, bool double1, bool double2, bool redouble)
        {
            (dealer.game_on, dealer.top_caller, dealer.max_call, play.how_many_times, play.current_player) = (true, caller, 20, 8, 1);
            (play.team_1_point, play.team_2_point) = (points, points);
            (dealer.player_1_double, dealer.player_2_double, dealer.re_double) = (double1, double2, redouble);
            Engine.Frame();
            Engine.Frame();
        }

        var team1 = Game.Get<Point_card_control>("s6");
        var team2 = Game.Get<Point_t2_control>("d6");
        // Caller 1 making 20 with double and redouble gives team one 4; caller 3 short at 19
        // doubled costs 2; caller 2 at 22 doubled gives team two 2 and shows c6's popup; caller 4
        // at 10 costs team two 1.
        Score(1, 20, false, true, true);
        Assert.Equal(4, team1.point);
        Assert.Equal(4, Game.Get<Point_card_control>("h6").point);
        Score(3, 19, false, true, false);
        Assert.Equal(2, team1.point);
        Score(2, 22, true, false, false);
        Assert.Equal(2, team2.point);
        Assert.True(Game.Get<Point_t2_control>("c6").gui_on);
        Score(4, 10, false, false, false);
        Assert.Equal(1, team2.point);
    }
}
