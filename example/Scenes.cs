/*
 * Builds each scene's objects when the engine asks for them, through the name-to-builder table
 * that Register fills. Each builder makes named GameObjects, which the game scripts and Program
 * find with GameObject.Find. It then sets fields on the scripts through Set, which writes by
 * reflection and so reaches private serialized fields. Shared pieces, such as the body parts, the
 * gear, the stats with their default items, the HUD, the doors and spawn points and the shop
 * slots, come from helper methods that several builders call. The three arena names share one
 * builder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the scenes: one builder per scene name makes the objects that the scripts look up,
/// with blank placeholder sprites, and sets the fields the inspector would.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each name becomes a child SpriteRenderer whose sprite carries the same name.
    /// </summary>
    static readonly string[] bodyParts = { "face", "body", "head", "arm", "forearm", "legR", "legL" };

    public static void Register()
    {
        Engine.RegisterScene("Start", BuildStart);
        Engine.RegisterScene("HowToPlay", BuildHowToPlay);
        Engine.RegisterScene("CharacterCreator", BuildCharacterCreator);
        // GameOver holds only the object that returns to the main screen.
        Engine.RegisterScene("GameOver", () => Make("BackToMainScreen").AddComponent<BackToMainScreen>());
        // Town01 gets the first set of doors and the next-town message; Town02 gets the desert
        // doors.
        Engine.RegisterScene("Town01", () => BuildTown(true));
        Engine.RegisterScene("Town02", () => BuildTown(false));
        Engine.RegisterScene("Church", BuildChurch);
        Engine.RegisterScene("Blacksmith", BuildBlacksmith);
        Engine.RegisterScene("Armoury", BuildArmoury);
        Engine.RegisterScene("Prefight", BuildPrefight);
        // Three arena scene names share one builder, so each gets the same layout.
        Engine.RegisterScene("arena", BuildArena);
        Engine.RegisterScene("GrassyArena", BuildArena);
        Engine.RegisterScene("SandyArena", BuildArena);
        Engine.RegisterScene("Town01ToTown02", BuildInBetween);
    }

    // Sets a field as the inspector would, private serialized ones included.
    public static void Set(object target, string field, object value)
    {
        // Only fields are searched, not properties. A name that matches no field leaves GetField
        // returning null, and the call then throws. Private fields declared on a base class are
        // not found through the derived type.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    static GameObject Make(string name, Transform parent = null, string tag = null, float x = 0, float y = 0)
    {
        // Position is set after parenting, so x and y are relative to the parent, or to the world
        // when there is none.
        GameObject made = new GameObject(name);
        made.transform.SetParent(parent);
        made.transform.localPosition = new Vector3(x, y, 0);
        // The tag is only set when given, leaving the default otherwise.
        if (tag != null)
        {
            made.tag = tag;
        }
        return made;
    }

    static T Add<T>(string name, Transform parent = null, string tag = null) where T : Component, new()
    {
        return Make(name, parent, tag).AddComponent<T>();
    }

    static Sprite[] Blanks(string prefix, int count)
    {
        // For example, Blanks("head", 7) gives sprites named head0 to head6.
        return Enumerable.Range(0, count).Select(i => new Sprite(prefix + i)).ToArray();
    }

    // The body parts as children; the enemy's also hold its weapon and shield.
    static void Body(GameObject owner, bool enemy)
    {
        foreach (string part in bodyParts)
        {
            Add<SpriteRenderer>(part, owner.transform).sprite = new Sprite(part);
        }
        if (enemy)
        {
            // The enemy's weapon sits 0.8 units to the right with a collider and the enemyWeapon
            // tag. Its kick carries only a collider with the enemyKick tag.
            GameObject weapon = Make("weapon", owner.transform, "enemyWeapon", 0.8f);
            weapon.AddComponent<SpriteRenderer>();
            weapon.AddComponent<Collider2D>();
            Add<SpriteRenderer>("shield", owner.transform);
            Add<Collider2D>("kick", owner.transform, "enemyKick");
        }
    }

    // The equipped weapon and shield that PlayerStats draws.
    static void Gear(GameObject owner)
    {
        // Tagged currentWeapon and currentShield, and placed like the enemy's weapon, 0.8 units
        // out with a collider.
        GameObject weapon = Make("weapon", owner.transform, "currentWeapon", 0.8f);
        weapon.AddComponent<SpriteRenderer>();
        weapon.AddComponent<Collider2D>();
        Add<SpriteRenderer>("shield", owner.transform, "currentShield");
    }

    static PlayerStats Stats(GameObject owner)
    {
        PlayerStats stats = owner.AddComponent<PlayerStats>();
        // Every player gets the Basic Axe and the Wood Shield, the first entries in Items.
        stats.defaultWeapon = Items.Weapons[0];
        stats.defaultShield = Items.Shields[0];
        return stats;
    }

    static Money Coins(string name)
    {
        GameObject counter = Make(name);
        Money money = counter.AddComponent<Money>();
        // The Text sits on the same object as the Money, which is why Program can find the
        // counter's text by the counter's name.
        money.coinAmount = counter.AddComponent<Text>();
        return money;
    }

    static void BuildStart()
    {
        // Start builds a character display with gear and stats but no body parts.
        Make("MainMenu").AddComponent<MainMenu>();
        GameObject display = Make("CharacterDisplay");
        Gear(display);
        Stats(display);
    }

    static void BuildHowToPlay()
    {
        Make("HowToPlay").AddComponent<HowToPlay>().buttonText = Add<Text>("buttonText");
        Add<CanvasGroup>("ControlsPage");
        Add<CanvasGroup>("SecondPage");
    }

    static void BuildCharacterCreator()
    {
        GameObject display = Make("CharacterDisplay");
        Body(display, false);
        Gear(display);
        Stats(display);
        // Added after the body parts, gear and stats are already in place on the display.
        display.AddComponent<setAppearance>();

        ChooseCharLook look = Make("ChooseCharLook").AddComponent<ChooseCharLook>();
        // Seven heads, eight faces and nine legs; Prefight builds the enemy's pools with the same
        // counts.
        look.headOptions = Blanks("head", 7);
        look.faceOptions = Blanks("face", 8);
        look.legOptions = Blanks("legs", 9);

        ChooseCharStats stats = Make("ChooseCharStats").AddComponent<ChooseCharStats>();
        stats.vitText = Add<Text>("vitText");
        stats.strText = Add<Text>("strText");
        stats.defText = Add<Text>("defText");
        stats.agiText = Add<Text>("agiText");
        stats.lucText = Add<Text>("lucText");
        stats.unalocText = Add<Text>("unalocText");

        Make("DoneButton").AddComponent<DoneButton>();
        // Hidden at first, so its alpha after a refused Done shows whether the error appeared.
        Add<CanvasGroup>("errorMessage").alpha = 0;
    }

    // Town01 or Town02: the player, the doors with nine spawn points, the camera and the HUD.
    static void BuildTown(bool first)
    {
        // Named and tagged Player, so it can be found either by name or by tag.
        GameObject player = Make("Player", null, "Player");
        Body(player, false);
        Gear(player);
        Stats(player);
        // Speed is written by reflection, so a private serialized field works.
        Set(player.AddComponent<PlayerMovement>(), "speed", 5f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<Collider2D>();
        player.AddComponent<setAppearance>();

        if (first)
        {
            // Each pair is the door's name and tag, then the scene it loads. The Arena door leads
            // to Prefight, and MainSpawn reloads Town01.
            Doors<EnterDoor>(player, ("Church", "Church"), ("Blacksmith", "Blacksmith"), ("Armoury", "Armoury"),
                ("Arena", "Prefight"), ("MainSpawn", "Town01"), ("NextTown", "Town01ToTown02"));
            Add<Text>("nextText");
            // The next-town message starts hidden.
            Add<CanvasGroup>("nextTownMessage").alpha = 0;
        }
        else
        {
            Doors<EnterDoor>(player, ("DesertChurch", "Church"), ("DesertBlacksmith", "Blacksmith"),
                ("DesertArena", "Prefight"), ("MainSpawn", "Town02"));
        }
        Follow<CameraMovement>(player);
        Hud();
    }

    // Doors named after their tags, sharing one prompt and nine spawn points.
    static void Doors<T>(GameObject player, params (string tag, string scene)[] doors) where T : MonoBehaviour, new()
    {
        Text doorText = Add<Text>("doorText");
        // Nine points at x = i * 4 - 16, that is -16, -12 and so on up to 16. Every door in the
        // scene shares the one array.
        Transform[] spawnPoints = Enumerable.Range(0, 9).Select(i => Make("spawnPoint" + i, null, null, i * 4 - 16).transform).ToArray();
        foreach ((string tag, string scene) in doors)
        {
            GameObject door = Make(tag, null, tag);
            door.AddComponent<Collider2D>();
            T script = door.AddComponent<T>();
            // All doors get the same player, spawn points and prompt Text; only the scene name
            // differs between them.
            Set(script, "sceneName", scene);
            Set(script, "player", player);
            Set(script, "spawnPoint", spawnPoints);
            Set(script, "doorText", doorText);
        }
    }

    static void Follow<T>(GameObject player) where T : MonoBehaviour, new()
    {
        GameObject camera = Make("Main Camera", null, "MainCamera", 0, 0);
        // Moved to z -10 after Make has placed it at the origin.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        Set(camera.AddComponent<T>(), "follow", player.transform);
    }

    // The portrait, inventory panel, + buttons, coin counter and stat shop.
    static void Hud()
    {
        // Built first, so BuildChurch can find the counter by name once Hud has run.
        Coins("Text_ Coin Counter");
        GameObject button = Make("portraitButton");
        Portrait portrait = button.AddComponent<Portrait>();
        GameObject panel = Make("inventoryPanel");
        panel.AddComponent<CanvasGroup>();
        foreach (string field in new[] { "playerName", "healthBar", "vitality", "strength", "defense", "agility", "luck", "unallocated",
            "healthPotCount", "strengthPotCount", "defensePotCount", "agilityPotCount" })
        {
            // Each Text is named after the Portrait field it fills, so Program can read it by that
            // name.
            Set(portrait, field, Add<Text>(field, panel.transform));
        }
        foreach (string field in new[] { "face", "head", "offenseBlessing", "defenseBlessing", "luckBlessing" })
        {
            // The images are named with a "portrait " prefix, which keeps them apart from the Text
            // fields of the same name.
            Set(portrait, field, Add<Image>("portrait " + field, panel.transform));
        }
        Add<Image>("healthBarFullp");
        foreach (string stat in new[] { "vit", "str", "def", "agi", "luc" })
        {
            // One plus button per stat, each tagged incrementStat.
            Add<Button>("inc_" + stat, panel.transform, "incrementStat");
        }
        GameObject shop = Make("buyStat");
        shop.AddComponent<buyStat>();
        Add<Text>("Cost", shop.transform);
        Add<Button>("buyStatPoint", shop.transform);
    }

    /// <summary>
    /// Shop scenes hold a player with body, gear and stats but no movement or physics. The returned
    /// Canvas is the parent of every slot.
    /// </summary>
    static GameObject ShopScene()
    {
        Make("ShopMenu").AddComponent<ShopMenu>();
        GameObject player = Make("Player", null, "Player");
        Body(player, false);
        Gear(player);
        Stats(player);
        player.AddComponent<setAppearance>();
        return Make("Canvas");
    }

    // A shop slot with its texts, picture, button and the coins.
    static T Slot<T>(Transform parent, Money money, string numberField, int number, string titleField) where T : MonoBehaviour, new()
    {
        // Named after the script type and its number, for example WeaponShopButton3, which is how
        // Program finds each slot.
        GameObject slot = Make(typeof(T).Name + number, parent);
        T script = slot.AddComponent<T>();
        // The number field and the title field have different names in each slot type, so the
        // caller passes both names.
        Set(script, numberField, number);
        Set(script, titleField, Add<Text>("title", slot.transform));
        Set(script, "description", Add<Text>("description", slot.transform));
        Set(script, "cost", Add<Text>("cost", slot.transform));
        Set(script, "imageDisplay", Add<Image>("image", slot.transform));
        Set(script, "shopButton", slot.AddComponent<Button>());
        // Every slot in a scene is given the same Money.
        Set(script, "money", money);
        return script;
    }

    static void BuildChurch()
    {
        GameObject canvas = ShopScene();
        PotionList list = canvas.AddComponent<PotionList>();
        list.potions = Items.Potions;
        list.blessings = Items.Blessings;
        // The Church takes its coins from the counter Hud builds, whereas the Blacksmith and
        // Armoury make their own counter.
        Hud();
        Money money = GameObject.Find("Text_ Coin Counter").GetComponent<Money>();
        for (int i = 0; i < 4; i++)
        {
            // Each potion slot gets its own inInventory Text under the canvas. All of them share
            // one name, so they are read through the slot rather than found by name.
            Slot<ChurchShopButton>(canvas.transform, money, "potionNumber", i, "potionName").inInventory = Add<Text>("inInventory", canvas.transform);
        }
        // Blessing slots 0 to 2, one for each of the three blessings.
        for (int i = 0; i < 3; i++)
        {
            Slot<BlessingShopButton>(canvas.transform, money, "blessingNumber", i, "blessingName");
        }
    }

    static void BuildBlacksmith()
    {
        GameObject canvas = ShopScene();
        canvas.AddComponent<WeaponList>().weapons = Items.Weapons;
        Money money = Coins("Text_ Coin Counter");
        GameObject axePanel = Make("axePanel", canvas.transform);
        axePanel.AddComponent<CanvasGroup>();
        GameObject swordPanel = Make("swordPanel", canvas.transform);
        swordPanel.AddComponent<CanvasGroup>();
        for (int i = 0; i < 6; i++)
        {
            // Slots 0 to 2 go under the axe panel and 3 to 5 under the sword panel, matching the
            // axes-then-swords order in Items.Weapons.
            Slot<WeaponShopButton>((i < 3 ? axePanel : swordPanel).transform, money, "weaponNumber", i, "wepName");
        }
        ShopPages pages = Make("ShopPages", canvas.transform).AddComponent<ShopPages>();
        // ShopPages receives the panels by name and not as references.
        pages.panelName = new[] { "axePanel", "swordPanel" };
        pages.buttonText = Add<Text>("pageButtonText", canvas.transform);
    }

    static void BuildArmoury()
    {
        GameObject canvas = ShopScene();
        canvas.AddComponent<ArmourList>().armours = Items.Shields;
        Money money = Coins("Text_ Coin Counter");
        for (int i = 0; i < 6; i++)
        {
            Slot<ArmouryShopButton>(canvas.transform, money, "armourNumber", i, "armourName");
        }
    }

    static void BuildPrefight()
    {
        RandomAppearance random = Make("RandomAppearance").AddComponent<RandomAppearance>();
        random.heads = Blanks("enemyHead", 7);
        random.faces = Blanks("enemyFace", 8);
        random.legs = Blanks("enemyLegs", 9);
        // The enemy's weapon and shield choices are the item sprites themselves.
        random.weapons = Items.Weapons.Select(w => w.image).ToArray();
        random.shields = Items.Shields.Select(s => s.image).ToArray();
        // Enemy names are read from EnemyNames.txt beside the program; File.ReadAllText throws if
        // that file is absent.
        random.nameFile = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "EnemyNames.txt")));

        Prefight prefight = Make("Prefight").AddComponent<Prefight>();
        prefight.time = 60;
        prefight.playerName = Add<Text>("playerName");
        prefight.enemyName = Add<Text>("enemyName");

        // A player with gear and stats only, under the name ShopPlayer rather than Player.
        GameObject player = Make("ShopPlayer");
        Gear(player);
        Stats(player);
        GameObject enemy = Make("Enemy");
        Body(enemy, true);
        enemy.AddComponent<setEnemyAppearance>();
    }

    // arena, GrassyArena and SandyArena: the player and the enemy six units apart, the banana prefab and the HUD.
    static void BuildArena()
    {
        // Player at x -3 and enemy at x 3, six units apart on the same line.
        GameObject player = Make("Player", null, "Player", -3, 0);
        Body(player, false);
        Gear(player);
        Add<Collider2D>("kick", player.transform, "playerKick");
        PlayerStats stats = Stats(player);
        ArenaCombatControl control = player.AddComponent<ArenaCombatControl>();
        Set(control, "speed", 4f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<Collider2D>();
        player.AddComponent<setAppearance>();
        player.AddComponent<PlayerCollision>();
        player.AddComponent<PlayerHealth>();

        GameObject enemy = Make("Enemy", null, null, 3, 0);
        Body(enemy, true);
        EnemyAI ai = enemy.AddComponent<EnemyAI>();
        // The combat control is given the enemy's Rigidbody2D, added here on the enemy.
        control.Enemy = enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<Collider2D>();
        enemy.AddComponent<setEnemyAppearance>();
        enemy.AddComponent<EnemyCollision>();
        enemy.AddComponent<EnemyHealth>();

        GameObject banana = Make("banana", null, "projectile");
        banana.AddComponent<SpriteRenderer>();
        banana.AddComponent<Collider2D>();
        banana.AddComponent<BananaMovement>();
        // The banana is kept as a prefab and handed to the enemy script, which spawns bananas from
        // it.
        Engine.KeepAsPrefab(banana);
        ai.bananaPrefab = banana;

        // Ground at y -2, tagged ground.
        Add<Collider2D>("ground", null, "ground").transform.position = new Vector3(0, -2, 0);

        ArenaPortraits portraits = Make("ArenaPortraits").AddComponent<ArenaPortraits>();
        foreach (string field in new[] { "playerName", "healthBar", "staminaBar", "enemyName", "enemyHealthBar", "healthPot", "strPot", "defPot", "agilPot" })
        {
            // Each Text is named after its field with "Text" appended, for example healthBarText.
            Set(portraits, field, Add<Text>(field + "Text"));
        }
        foreach (string field in new[] { "playerFace", "playerHead", "enemyFace", "enemyHead" })
        {
            Set(portraits, field, Add<Image>(field + "Image"));
        }
        // The earnings Text is a child of the rewards panel.
        portraits.rewardsPanel = Make("rewardsPanel");
        portraits.earnings = Add<Text>("earnings", portraits.rewardsPanel.transform);
        Add<Image>("playerHealthBar");
        Add<Image>("playerStaminaBar");
        Add<Image>("enemyHealthBar");
        // This coin counter is named Canvas, unlike the one the towns and shops use.
        Coins("Canvas");
        // The player's bar in the world, shrunk by ChangeHealthBarp.
        Add<SpriteRenderer>("healthbarFullp").transform.localScale = new Vector3(0.3f, 0.3f, 1f);
    }

    static void BuildInBetween()
    {
        // The player starts at x -10, and the HalfWay marker stands at 30.
        GameObject player = Make("Player", null, "Player", -10, 0);
        // The player carries both InBetween and PlayerMovement, each with a speed of 5.
        Set(player.AddComponent<InBetween>(), "speed", 5f);
        Set(player.AddComponent<PlayerMovement>(), "speed", 5f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<Collider2D>();

        GameObject enemy = Make("Enemy", null, null, 0, -1.39f);
        enemy.AddComponent<InBetweenAI>();
        enemy.AddComponent<Animator>();
        Make("HalfWay", null, null, 30, 0);
        Make("platform", null, null, 0, -1.39f);
        Make("InBetweenBattle").AddComponent<InBetweenBattle>();
        Make("RandomPlatforms").AddComponent<RandomPlatforms>();
        // Both exits share one prompt and one row of nine spawn points, as in the towns.
        Doors<InBetweenDoors>(player, ("ToTown01", "Town01"), ("ToTown02", "Town02"));
        Follow<InBetweenCamera>(player);
        Add<Collider2D>("ground", null, "ground").transform.position = new Vector3(0, -2, 0);
    }
}
