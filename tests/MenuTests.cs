/*
 * Drives the menu scenes through their button handlers, then runs one more frame before checking
 * which scene is active. It also checks the page toggle on the how-to screen.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void MainMenuOpensCharacterCreatorAndHowToPlay()
    {
        Begin("Start");
        Find<MainMenu>("MainMenu").OnClickPlay();
        Host.Run();
        Assert.Equal("CharacterCreator", Engine.activeScene);

        // Begin is called again, so the second button is pressed from a freshly started Start
        // scene rather than from the character creator.
        Begin("Start");
        Find<MainMenu>("MainMenu").OnClickHowTo();
        Host.Run();
        Assert.Equal("HowToPlay", Engine.activeScene);
    }

    [Fact]
    public void HowToPlayTogglesPagesAndReturnsToStart()
    {
        Begin("HowToPlay");
        HowToPlay howTo = Find<HowToPlay>("HowToPlay");
        CanvasGroup first = Find<CanvasGroup>("ControlsPage");
        CanvasGroup second = Find<CanvasGroup>("SecondPage");
        // Initially only the first page shows, the second page takes no raycasts, and the button
        // offers the next page.
        Assert.Equal((1f, 0f, false, "Next Page"), (first.alpha, second.alpha, second.blocksRaycasts, howTo.buttonText.text));

        howTo.NextPage();
        Assert.Equal((0f, 1f, true, true, "Previous page"), (first.alpha, second.alpha, second.interactable, second.blocksRaycasts, howTo.buttonText.text));

        // A second call flips back, so NextPage toggles between two states instead of advancing
        // further.
        howTo.NextPage();
        Assert.Equal((1f, 0f, false, "Next Page"), (first.alpha, second.alpha, second.blocksRaycasts, howTo.buttonText.text));

        howTo.OnClickMainMenu();
        Host.Run();
        Assert.Equal("Start", Engine.activeScene);
    }

    [Fact]
    public void GameOverReturnsToStart()
    {
        Begin("GameOver");
        Find<BackToMainScreen>("BackToMainScreen").OnClickPlay();
        Host.Run();
        Assert.Equal("Start", Engine.activeScene);
    }
}
