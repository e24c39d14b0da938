/*
 * Checks how the game moves between scenes: the main menu's buttons, the back button on the
 * options and credits scenes, and the pause menu that Escape opens in MainGame. While paused, time
 * stops and the player stays still until the game is resumed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class MenuTests
{
    private static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void MenuButtonsOpenTheirScenesAndQuitEndsTheGame()
    {
        foreach (var (button, scene) in new[] { ("StartGame", "MainGame"), ("GameOptions", "GameOptions"), ("GameCredits", "Credits") })
        {
            Start("MenuInicial", "click Menu." + button);
            Assert.Equal(scene, Scene);
        }
        // The quit button is detected by a handler on Application.quitting, which is removed again
        // so it cannot reach later tests.
        bool quit = false;
        System.Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Start("MenuInicial", "click Menu.QuitGame");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void BackButtonReturnsToTheMenuFromOptionsAndCredits()
    {
        foreach (string scene in new[] { "GameOptions", "Credits" })
        {
            Start(scene, "click credits.QuitGame");
            Assert.Equal("MenuInicial", Scene);
        }
    }

    [Fact]
    public void EscapePausesTheGameUntilResumed()
    {
        Start("MainGame", "wait 1", "axis 1", "key Escape", "wait 1");
        var pause = All<PauseGame>()[0];
        float x = Player.transform.position.x;
        Do("wait 5");
        Assert.Equal(0, Time.timeScale);
        Assert.True(pause.pauseMenu.activeSelf);
        // With timeScale at 0, the player has not moved in five frames even though axis 1 is still
        // held.
        Assert.Equal(x, Player.transform.position.x);
        Assert.True(pause.ResumeGameButton.color.r < 0.1f && pause.ExitGameButton.color.r < 0.1f);

        Do("click PauseGame.ResumeGame", "wait 5");
        Assert.Equal(1, Time.timeScale);
        Assert.False(pause.pauseMenu.activeSelf);
        Assert.True(Player.transform.position.x > x);

        Do("click PauseGame.QuitGame");
        Assert.Equal("MenuInicial", Scene);
    }

    [Fact]
    public void PauseLabelsTurnWhiteOffDayAndANewGameAfterAPauseRunsAtNormalSpeed()
    {
        Start("MainGame", "wait 1", "key Escape", "wait 1");
        var pause = All<PauseGame>()[0];
        // Clearing Dia turns both labels white on the next frame; by day they stay dark, with red
        // below 0.1.
        pause.Dia = false;
        Do("wait 1");
        Assert.True(pause.ResumeGameButton.color.r >= 1 && pause.ExitGameButton.color.r >= 1);

        // Quitting from the pause menu and starting a new game must bring timeScale back to 1.
        Do("click PauseGame.QuitGame", "click Menu.StartGame");
        Assert.Equal(1, Time.timeScale);
    }
}
