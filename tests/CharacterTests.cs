/*
 * Drives the CharacterCreator scene through its look and stat controls and checks the sprites,
 * tints, stat texts and PlayerStats values they produce. It then checks that the choices carry
 * into Town01. Each test opens the scene with Begin and calls the controls' handlers directly,
 * reading sprites by name from the CharacterDisplay parts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CharacterTests : SceneTest
{
    /// <summary>
    /// Name of the sprite on the given CharacterDisplay part, such as legs1.
    /// </summary>
    static string Sprite(string part)
    {
        return Part("CharacterDisplay", part).sprite.name;
    }

    [Fact]
    public void LookCyclesAndCarriesToTheNextScene()
    {
        Begin("CharacterCreator");
        ChooseCharLook look = Find<ChooseCharLook>("ChooseCharLook");
        // Nine steps wrap the legs from legs0 back to legs0, so there are nine leg sprites, and
        // both legs change together.
        look.nextLegs();
        Assert.Equal("legs1", Sprite("legR"));
        for (int i = 0; i < 8; i++)
        {
            look.nextLegs();
        }
        Assert.Equal(("legs0", "legs0"), (Sprite("legR"), Sprite("legL")));

        // The last five heads force face 7; any other face resets the head.
        look.nextHead();
        Assert.Equal(("head1", "face0"), (Sprite("head"), Sprite("face")));
        look.nextHead();
        Assert.Equal(("head2", "face7"), (Sprite("head"), Sprite("face")));
        look.nextFace();
        Assert.Equal(("head0", "face0"), (Sprite("head"), Sprite("face")));

        // The three channels tint six parts alike, while the face keeps white.
        look.setRed(0.2f);
        look.setGreen(0.4f);
        look.setBlue(0.6f);
        Color tint = new Color(0.2f, 0.4f, 0.6f);
        foreach (string part in new[] { "head", "body", "legR", "legL", "arm", "forearm" })
        {
            Assert.Equal(tint, Part("CharacterDisplay", part).color);
        }
        Assert.Equal(Color.white, Part("CharacterDisplay", "face").color);

        // With seed 3, a random look uses only head0 or head1, faces 0 to 6 and legs 0 to 8, and
        // it replaces the tint.
        Random.InitState(3);
        look.randomAppearance();
        Assert.Matches("^head[01]$", Sprite("head"));
        Assert.Matches("^face[0-6]$", Sprite("face"));
        Assert.Matches("^legs[0-8]$", Sprite("legL"));
        Assert.NotEqual(tint, Part("CharacterDisplay", "body").color);

        string[] chosen = { Sprite("head"), Sprite("face"), Sprite("legL") };
        Color randomTint = Part("CharacterDisplay", "body").color;
        // Opening Town01 keeps the chosen look: the player's parts show the same sprites and tint.
        Begin("Town01");
        Assert.Equal(chosen, new[] { Part("Player", "head").sprite.name, Part("Player", "face").sprite.name, Part("Player", "legL").sprite.name });
        Assert.Equal(randomTint, Part("Player", "arm").color);
    }

    [Fact]
    public void StatPointsSpendRefundAndRandomiseWithinTheirLimits()
    {
        Begin("CharacterCreator");
        ChooseCharStats stats = Find<ChooseCharStats>("ChooseCharStats");
        // Each stat starts at 5 with 10 points to spend. Eleven vitality raises stop at 15 with
        // none left, and maxHealth follows as ten times vitality. A luck raise with no points left
        // does nothing.
        Assert.Equal("Vitality: 5", Find<Text>("vitText").text);
        Assert.Equal("Unallocated: 10", Find<Text>("unalocText").text);

        for (int i = 0; i < 11; i++)
        {
            stats.inc_vit();
        }
        Assert.Equal(("Vitality: 15", "Unallocated: 0"), (Find<Text>("vitText").text, Find<Text>("unalocText").text));
        Assert.Equal((15, 150f), (PlayerStats.vitality, PlayerStats.maxHealth));
        stats.inc_luc();
        Assert.Equal(5, PlayerStats.luck);

        // Strength stops at 1, so only four of the five lowerings count, refunding 4 points.
        for (int i = 0; i < 5; i++)
        {
            stats.dec_str();
        }
        Assert.Equal(("Strength: 1", "Unallocated: 4"), (Find<Text>("strText").text, Find<Text>("unalocText").text));
        Assert.Equal(1, PlayerStats.strength);

        // Random stats spend every point, so the five stats add up to 25 plus the 10 points, 35.
        stats.randomStats();
        Assert.Equal(0, ChooseCharStats.unallocated);
        Assert.Equal(35, PlayerStats.vitality + PlayerStats.strength + PlayerStats.defense + PlayerStats.agility + PlayerStats.luck);
        Assert.Equal("Unallocated: 0", Find<Text>("unalocText").text);
    }

    [Fact]
    public void DoneNeedsEveryPointSpentAndANameThenOpensTown01Healed()
    {
        Begin("CharacterCreator");
        ChooseCharStats stats = Find<ChooseCharStats>("ChooseCharStats");
        DoneButton done = Find<DoneButton>("DoneButton");
        CanvasGroup error = Find<CanvasGroup>("errorMessage");
        // A name alone is not enough while points are unspent: the error shows at full alpha and
        // the scene stays.
        stats.change_name("Hero");
        done.OnClickDone();
        Host.Run();
        Assert.Equal((1f, "CharacterCreator"), (error.alpha, Engine.activeScene));

        Begin("CharacterCreator");
        stats = Find<ChooseCharStats>("ChooseCharStats");
        error = Find<CanvasGroup>("errorMessage");
        // With every point spent, a null name is refused as well.
        stats.randomStats();
        stats.change_name(null);
        Find<DoneButton>("DoneButton").OnClickDone();
        Host.Run();
        Assert.Equal((1f, "CharacterCreator"), (error.alpha, Engine.activeScene));

        // The name is typed after the last point is spent.
        stats.change_name("Astrid");
        // Health is set low first to show that Done heals to maxHealth on the way to Town01.
        PlayerStats.curHealth = 1;
        Find<DoneButton>("DoneButton").OnClickDone();
        Host.Run();
        Assert.Equal("Town01", Engine.activeScene);
        Assert.Equal(PlayerStats.maxHealth, PlayerStats.curHealth);
        Assert.Equal("Astrid", PlayerStats.playerName);
    }
}
