/*
 * Checks the menus and saved settings around a deal: first-run defaults, the colour menu, name
 * entry saved to PlayerPrefs, help panels, closing a menu by clicking away, reloading and
 * quitting. Each fact uses a fresh Game, and Restart shows what survives into a new run.
 */
using UnityEngine;
using Xunit;

public class StartAndMenuTests
{
    [Fact]
    public void FirstRunShowsWoodAndDefaultNames_NextRunTheSavedColourAndNames()
    {
        using var game = new Game();
        Assert.Equal("board wood", Game.Get<SpriteRenderer>("Background").sprite.name);
        Assert.True(Game.Shows("Player 1") && Game.Shows("Player 2") && Game.Shows("Player 3") && Game.Shows("Player 4"));
        Assert.True(Game.Offers("New Deal"));

        // An open Color menu pauses time; choosing Blue swaps the background and resumes.
        game.Press("Color");
        Assert.Equal(0f, Time.timeScale);
        game.Press("Blue");
        Assert.Equal("board blue", Game.Get<SpriteRenderer>("Background").sprite.name);
        Assert.Equal(1f, Time.timeScale);
        game.Press("Game");
        game.Press("Set Name");
        // Rosalind typed into field 3 and confirmed is kept, and after Restart both the blue board
        // and the name come back.
        Engine.Type(3, "Rosalind");
        Engine.Frame();
        game.Press("OK");

        game.Restart();
        Assert.Equal("board blue", Game.Get<SpriteRenderer>("Background").sprite.name);
        Assert.True(Game.Shows("Rosalind"));
    }

    [Fact]
    public void SetNameSavesFourNamesCutToEightCharacters()
    {
        using var game = new Game();
        game.Press("Game");
        game.Press("Set Name");
        Assert.False(Game.Offers("Game"));
        // Field order differs from seat order: field 2 is saved as Player3 and field 3 as Player2,
        // and names longer than eight characters are cut, so Alexandria becomes Alexandr.
        string[] typed = { "Alexandria", "Bo", "Cy", "Di" };
        for (int field = 1; field <= 4; field++)
        {
            Engine.Type(field, typed[field - 1]);
            Engine.Frame();
        }
        game.Press("OK");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Alexandr", PlayerPrefs.GetString("Player1"));
        Assert.Equal("Bo", PlayerPrefs.GetString("Player3"));
        Assert.Equal("Cy", PlayerPrefs.GetString("Player2"));
        Assert.Equal("Di", PlayerPrefs.GetString("Player4"));
        Assert.True(Game.Shows("Alexandr"));
    }

    [Fact]
    public void HelpInstructionAndAboutCloseWithOk()
    {
        using var game = new Game();
        // Each help item opens a panel with OK that hides the Game menu; OK closes it and leaves
        // timeScale 1.
        foreach (var item in new[] { "Instruction", "About" })
        {
            game.Press("Help");
            game.Press(item);
            Assert.True(Game.Offers("OK"));
            Assert.False(Game.Offers("Game"));
            game.Press("OK");
            Assert.False(Game.Offers("OK"));
            Assert.Equal(1f, Time.timeScale);
        }
    }

    [Fact]
    public void ClickOutsideAnOpenMenuClosesItAndResumes()
    {
        using var game = new Game();
        game.Press("Color");
        // An empty name stands for a click outside the menu, which closes Color and resumes time.
        game.Press("");
        Assert.False(Game.Offers("Blue"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void NewGameReloadsTheScene()
    {
        using var game = new Game();
        // New Deal hides its own button; New Game then reloads, so first_divition is true, ca is
        // back at sortingOrder 7 and New Deal returns after a frame.
        game.Press("New Deal");
        Assert.False(Game.Offers("New Deal"));
        game.Press("Game");
        game.Press("New Game");
        Assert.True(game.Dealer.first_divition);
        Assert.Equal(7, Game.Card("ca").sortingOrder);
        Engine.Frame();
        Assert.True(Game.Offers("New Deal"));
    }

    [Fact]
    public void ExitGameAndEscapeEndTheRun()
    {
        using var game = new Game();
        // Exit Game sets Engine.Quit; Restart clears it, and escape sets it again after one frame.
        game.Press("Game");
        game.Press("Exit Game");
        Assert.True(Engine.Quit);

        game.Restart();
        Assert.False(Engine.Quit);
        Engine.Key("escape");
        Engine.Frame();
        Assert.True(Engine.Quit);
    }
}
