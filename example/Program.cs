/*
 * Plays the game from the Start scene with scripted input and prints what the screens show. Main
 * seeds the random generator, registers the scene builders and points the host's printing at the
 * console. It then runs the steps in a fixed order: menu, character creation, church, arena fight
 * and blacksmith. Each step relies on the scene the step before it left. Between actions, the
 * steps advance frames through Host.Run. They read back the UI Text and static PlayerStats values
 * that the game scripts set.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The play-through: loads Start and plays with scripted input, printing what the screens show.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // A fixed seed set before any scene is built, so that the random draws, such as the
        // enemy's look, can repeat from run to run.
        Random.InitState(2026);
        Scenes.Register();
        // Set before Begin, so that the Start scene's own "== Start ==" announcement is printed
        // too.
        Host.Screen = System.Console.Out;

        Host.Begin("Start");
        Host.Run();
        Host.Say("Main menu: Play");
        Host.Find<MainMenu>("MainMenu").OnClickPlay();
        Host.Run();
        CreateCharacter();
        VisitChurch();
        Fight();
        BuyWeapon();
    }

    // Walks the player up to a door and steps into it.
    static GameObject WalkInto(string doorName)
    {
        GameObject player = GameObject.Find("Player");
        GameObject door = GameObject.Find(doorName);
        Host.Say("Walking to the " + doorName + " door");
        // Gives -1 when the door lies left of the player and 1 otherwise; for example, with the
        // player at x 0 and the door at -8, the axis is held at -1.
        float direction = door.transform.position.x < player.transform.position.x ? -1f : 1f;
        Input.SetAxis("Horizontal", direction);
        // The gap times the direction stays positive while the player is still short of the door,
        // so the walk stops once the player is within 0.25 units or has passed the door.
        while ((door.transform.position.x - player.transform.position.x) * direction > 0.25f)
        {
            Host.Run();
        }
        // Releases the axis and runs one frame before the contact, so the door receives its enter
        // message with the player standing still.
        Input.SetAxis("Horizontal", 0);
        Host.Run();
        Host.Touch(door, player);
        Host.Say("  prompt: " + Host.Find<Text>("doorText").text);
        return door;
    }

    static void VisitChurch()
    {
        // PressF holds F during a stay contact and runs one frame, and the extra Run gives the new
        // scene a frame before its slots are read.
        Host.PressF(WalkInto("Church"));
        Host.Run();
        // Four slots, named ChurchShopButton0 to 3 by Scenes.Slot, one for each of the four
        // potions.
        for (int i = 0; i < 4; i++)
        {
            ChurchShopButton slot = Host.Find<ChurchShopButton>("ChurchShopButton" + i);
            Host.Say("  " + slot.potionName.text + ": cost " + slot.cost.text + ", owned " + slot.inInventory.text);
        }
        ChurchShopButton health = Host.Find<ChurchShopButton>("ChurchShopButton0");
        // The coins are printed before the click, so the line after it shows whether the click
        // changed the count, the owned text or the button colour.
        Host.Say("Buy a Health Potion with " + health.money.getMoney() + " coins:");
        health.OnClick();
        Host.Run();
        Host.Say("  refused: owned " + health.inInventory.text + ", coins " + health.money.getMoney()
            + ", pressed colour " + health.shopButton.colors.pressedColor);

        Host.Say("F: back to town");
        // The tap is held for exactly one frame. The check then compares against spawnPoint0,
        // which sits at x -16 in the town's row of nine points.
        Host.Tap(KeyCode.F);
        Host.Run();
        Host.Say("  player at " + GameObject.Find("Player").transform.position + ", the Church spawn point "
            + GameObject.Find("spawnPoint0").transform.position);

        Host.Say("Inventory opened:");
        // Clicked directly rather than through input, since the portrait button is a plain object
        // found by name.
        Host.Find<Portrait>("portraitButton").OnClick();
        Host.Say("  panel alpha " + Host.Find<CanvasGroup>("inventoryPanel").alpha);
        foreach (string label in new[] { "playerName", "healthBar", "vitality", "strength", "defense", "agility", "luck", "unallocated",
            "healthPotCount", "strengthPotCount", "defensePotCount", "agilityPotCount" })
        {
            Host.Say("  " + label + ": " + Host.Find<Text>(label).text);
        }
        // The counter's name, with its space and underscore, must match the one Scenes.Hud gives
        // it.
        Host.Say("  coins: " + Host.Find<Text>("Text_ Coin Counter").text + ", stat point cost: " + Host.Find<Text>("Cost").text);
    }

    static void CreateCharacter()
    {
        Host.Run();
        ChooseCharStats stats = Host.Find<ChooseCharStats>("ChooseCharStats");
        ChooseCharLook look = Host.Find<ChooseCharLook>("ChooseCharLook");
        DoneButton done = Host.Find<DoneButton>("DoneButton");
        // Prints the six stat labels before any point is spent, for comparison with the second
        // print.
        ShowStatLabels();

        // Done is tried first with points unspent and no name. The print then shows the error
        // panel's alpha and that the scene has not changed.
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

        // Three vitality, three luck, two strength, one defense and one agility make the ten
        // points the second print calls spent.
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

    static void Fight()
    {
        // A second portrait click, after the one in VisitChurch that opened the inventory.
        Host.Find<Portrait>("portraitButton").OnClick();
        Host.PressF(WalkInto("Arena"));
        Host.Run();
        Host.Say("  " + Host.Find<Text>("playerName").text + " versus " + Host.Find<Text>("enemyName").text);
        // Runs frames until the Prefight scripts move on to another scene, then one more before
        // reading the enemy's look.
        while (Engine.activeScene == "Prefight")
        {
            Host.Run();
        }
        Host.Run();
        Host.Say("  enemy look: head " + setEnemyAppearance.headR.sprite + ", face " + setEnemyAppearance.faceR.sprite
            + ", weapon " + setEnemyAppearance.weaponR.sprite + ", shield " + setEnemyAppearance.shieldR.sprite + ", tint " + setEnemyAppearance.bodyR.color);

        ArenaPortraits hud = Host.Find<ArenaPortraits>("ArenaPortraits");
        EnemyAI enemy = Host.Find<EnemyAI>("Enemy");
        Transform player = GameObject.Find("Player").transform;
        // Bounded at 1200 frames, which is 60 seconds at 0.05 each, and ends early once either
        // side's health reaches zero.
        for (int frame = 0; frame < 1200 && enemy.enemyHealth > 0 && PlayerStats.curHealth > 0; frame++)
        {
            float distance = Vector3.Distance(player.position, enemy.transform.position);
            // Walks right until within 1.4 units; the arena places the player at x -3 and the
            // enemy at 3, so they start 6 apart.
            Input.SetAxis("Horizontal", distance > 1.4f ? 1f : 0f);
            // Space goes down on every fourth frame in reach and is released after that one frame,
            // so each press is a fresh key-down.
            if (distance <= 1.4f && frame % 4 == 0)
            {
                Input.Press(KeyCode.Space);
            }
            Host.Run();
            Input.Release(KeyCode.Space);
            // Contacts are delivered after the frame, once the attack flags for that frame are
            // set.
            ArenaContacts(enemy);
            // Prints once every 20 frames, that is once a second.
            if (frame % 20 == 0)
            {
                Host.Say("  " + hud.playerName.text + " " + hud.healthBar.text + " (stamina " + hud.staminaBar.text + "), "
                    + hud.enemyName.text + " " + hud.enemyHealthBar.text + ", " + distance.ToString("F1") + " apart");
            }
        }
        Input.SetAxis("Horizontal", 0);
        // One second of frames after the fight, before the result and the rewards panel are read.
        Host.Run(20);
        Host.Say("  " + hud.playerName.text + " " + hud.healthBar.text + ", " + hud.enemyName.text + " " + hud.enemyHealthBar.text
            + ", wins " + ArenaCombatControl.winCount);
        Host.Say("Rewards panel shown: " + hud.rewardsPanel.activeSelf + ", earnings " + hud.earnings.text + "; Take Reward");
        // Two frames after taking the reward, before the coin counter and spawn point are read.
        hud.getReward();
        Host.Run(2);
        Host.Say("  coins: " + Host.Find<Text>("Text_ Coin Counter").text + ", player at the Arena spawn point: "
            + (GameObject.Find("Player").transform.position == GameObject.Find("spawnPoint2").transform.position));
    }

    // The host's contacts in the arena: a weapon that is swung within reach, and a banana that reaches the player.
    static void ArenaContacts(EnemyAI enemy)
    {
        GameObject player = GameObject.Find("Player");
        // Nothing is delivered once the enemy object is gone or its health is spent.
        if (!enemy || enemy.enemyHealth <= 0)
        {
            return;
        }
        float distance = Vector3.Distance(player.transform.position, enemy.transform.position);
        // The reach of 1.6 is wider than the 1.4 at which the player stops walking, so a swing
        // made while standing in reach lands.
        if (ArenaCombatControl.attack && distance < 1.6f)
        {
            // The player's weapon is the "weapon" child that Scenes.Gear adds.
            Host.Touch(enemy.gameObject, player.transform.FindChild("weapon").gameObject);
        }
        // The enemy's swing is read from its Animator's "attack" bool, and it reaches the player
        // at the same 1.6.
        if (enemy.GetComponent<Animator>().GetBool("attack") && distance < 1.6f)
        {
            Host.Touch(player, enemy.transform.FindChild("weapon").gameObject);
        }
        foreach (GameObject banana in GameObject.FindGameObjectsWithTag("projectile"))
        {
            // A banana within 0.5 units gets the contact on both sides, so the player's script and
            // the banana's each receive it.
            if (Vector3.Distance(banana.transform.position, player.transform.position) < 0.5f)
            {
                Host.Touch(player, banana);
                Host.Touch(banana, player);
            }
        }
    }

    static void BuyWeapon()
    {
        Host.PressF(WalkInto("Blacksmith"));
        Host.Run();
        Host.Run();
        // The loop picks the cheapest slot whose cost text parses and is within the coins. For
        // example, with 60 coins the Short Sword at 8 wins over the Basic Axe at 10.
        WeaponShopButton cheapest = null;
        for (int i = 0; i < 6; i++)
        {
            WeaponShopButton slot = Host.Find<WeaponShopButton>("WeaponShopButton" + i);
            Host.Say("  " + slot.wepName.text + ": " + slot.cost.text);
            bool affordable = int.TryParse(slot.cost.text, out int cost) && cost <= slot.money.getMoney();
            if (affordable && (cheapest == null || cost < int.Parse(cheapest.cost.text)))
            {
                cheapest = slot;
            }
        }
        Host.Say("Buy the " + cheapest.wepName.text + " with " + cheapest.money.getMoney() + " coins:");
        cheapest.OnClick();
        Host.Run();
        // Reprints the bought slot's cost text and the coins left after the purchase.
        Host.Say("  " + cheapest.wepName.text + ": " + cheapest.cost.text + ", coins left " + cheapest.money.getMoney());
        Host.Say("F: back to town");
        Host.Tap(KeyCode.F);
        Host.Run();
        // spawnPoint1 sits at x -12 in the town's row of spawn points.
        Host.Say("  player at the Blacksmith spawn point: "
            + (GameObject.Find("Player").transform.position == GameObject.Find("spawnPoint1").transform.position));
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
