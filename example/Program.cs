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
        VisitChurch();
    }

    // Walks the player up to a door and steps into it.
    static GameObject WalkInto(string doorName)
    {
        GameObject player = GameObject.Find("Player");
        GameObject door = GameObject.Find(doorName);
        Host.Say("Walking to the " + doorName + " door");
        float direction = door.transform.position.x < player.transform.position.x ? -1f : 1f;
        Input.SetAxis("Horizontal", direction);
        while ((door.transform.position.x - player.transform.position.x) * direction > 0.25f)
        {
            Host.Run();
        }
        Input.SetAxis("Horizontal", 0);
        Host.Run();
        Host.Touch(door, player);
        Host.Say("  prompt: " + Host.Find<Text>("doorText").text);
        return door;
    }

    // F pressed while the player stays in the door.
    static void Enter(GameObject door)
    {
        Input.Press(KeyCode.F);
        Host.Touch(door, GameObject.Find("Player"), "OnTriggerStay2D");
        Host.Run();
        Input.Release(KeyCode.F);
        Host.Run();
    }

    static void VisitChurch()
    {
        Enter(WalkInto("Church"));
        for (int i = 0; i < 4; i++)
        {
            ChurchShopButton slot = Host.Find<ChurchShopButton>("ChurchShopButton" + i);
            Host.Say("  " + slot.potionName.text + ": cost " + slot.cost.text + ", owned " + slot.inInventory.text);
        }
        ChurchShopButton health = Host.Find<ChurchShopButton>("ChurchShopButton0");
        Host.Say("Buy a Health Potion with " + health.money.getMoney() + " coins:");
        health.OnClick();
        Host.Run();
        Host.Say("  refused: owned " + health.inInventory.text + ", coins " + health.money.getMoney()
            + ", pressed colour " + health.shopButton.colors.pressedColor);

        Host.Say("F: back to town");
        Host.Tap(KeyCode.F);
        Host.Run();
        Host.Say("  player at " + GameObject.Find("Player").transform.position + ", the Church spawn point "
            + GameObject.Find("spawnPoint0").transform.position);

        Host.Say("Inventory opened:");
        Host.Find<Portrait>("portraitButton").OnClick();
        Host.Say("  panel alpha " + Host.Find<CanvasGroup>("inventoryPanel").alpha);
        foreach (string label in new[] { "playerName", "healthBar", "vitality", "strength", "defense", "agility", "luck", "unallocated",
            "healthPotCount", "strengthPotCount", "defensePotCount", "agilityPotCount" })
        {
            Host.Say("  " + label + ": " + Host.Find<Text>(label).text);
        }
        Host.Say("  coins: " + Host.Find<Text>("Text_ Coin Counter").text + ", stat point cost: " + Host.Find<Text>("Cost").text);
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
