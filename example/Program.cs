using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The play-through: loads Start and plays with scripted input, printing what the screens show.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Random.InitState(2026);
        Scenes.Register();
        Host.Screen = System.Console.Out;

        Host.Begin("Start");
        Host.Run();
        Host.Say("Main menu: Play");
        Host.Find<MainMenu>("MainMenu").OnClickPlay();
        Host.Run();
        CreateCharacter();
    }

    static void CreateCharacter()
    {
        Host.Run();
        ChooseCharStats stats = Host.Find<ChooseCharStats>("ChooseCharStats");
        ChooseCharLook look = Host.Find<ChooseCharLook>("ChooseCharLook");
        DoneButton done = Host.Find<DoneButton>("DoneButton");
        ShowStatLabels();

        Host.Say("Done, with points left and no name:");
        done.OnClickDone();
        Host.Run();
        Host.Say("  error panel alpha: " + Host.Find<CanvasGroup>("errorMessage").alpha + ", still in " + Engine.activeScene);

        stats.change_name("Aldric");
        Host.Say("Name typed: Aldric");
        look.nextFace();
        look.nextFace();
        look.nextHead();
        look.nextLegs();
        look.nextLegs();
        look.nextLegs();
        look.setRed(0.8f);
        look.setGreen(0.5f);
        look.setBlue(0.3f);
        Host.Say("Look: face " + setAppearance.face.sprite + ", head " + setAppearance.head.sprite + ", legs "
            + setAppearance.legL.sprite + ", tint " + setAppearance.body.color);

        for (int i = 0; i < 3; i++)
        {
            stats.inc_vit();
            stats.inc_luc();
        }
        stats.inc_str();
        stats.inc_str();
        stats.inc_def();
        stats.inc_agi();
        Host.Say("Ten points spent:");
        ShowStatLabels();

        Host.Say("Done:");
        done.OnClickDone();
        Host.Run();
        ShowPlayer();
    }

    static void ShowStatLabels()
    {
        foreach (string label in new[] { "vitText", "strText", "defText", "agiText", "lucText", "unalocText" })
        {
            Host.Say("  " + Host.Find<Text>(label).text);
        }
    }

    static void ShowPlayer()
    {
        Host.Say("  Player " + PlayerStats.playerName + ": health " + PlayerStats.curHealth + " / " + PlayerStats.maxHealth
            + ", vitality " + PlayerStats.vitality + ", strength " + PlayerStats.strength + ", defense " + PlayerStats.defense
            + ", agility " + PlayerStats.agility + ", luck " + PlayerStats.luck);
    }
}
