/*
 * Drives the Prefight scene and the arena frame by frame and checks the player's controls, the
 * enemy's AI, damage, rewards, blessings and the HUD against exact numbers. Each test opens a
 * scene with Begin and advances it with Host.Run, RunSeconds, Tap, Touch or Collide. It reads
 * state mostly from static fields on PlayerStats, ArenaCombatControl, EnemyAI and
 * setEnemyAppearance. Those statics outlive a single test, so tests that change winCount put it
 * back in a finally block. Arena reseeds Random before each fight, so the random rolls repeat from
 * run to run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArenaTests : SceneTest
{
    // Through Prefight into the arena, its Starts run.
    static void Arena(int seed = 1)
    {
        // Seeding before Prefight makes the enemy's random name and look, and every later roll in
        // the fight, the same for a given seed.
        Random.InitState(seed);
        Begin("Prefight");
        while (Engine.activeScene == "Prefight")
        {
            Host.Run();
        }
        Host.Run();
    }

    /// <summary>
    /// Both look the object up by name on every read, so they always refer to whatever Player or
    /// Enemy the current scene holds.
    /// </summary>
    static GameObject Player { get { return GameObject.Find("Player"); } }
    static GameObject Enemy { get { return GameObject.Find("Enemy"); } }

    static float Apart()
    {
        return Vector3.Distance(Player.transform.position, Enemy.transform.position);
    }

    /// <summary>
    /// This moves the enemy along x only, so Apart() afterwards equals the given distance:
    /// PlaceEnemy(9) leaves the enemy 9 units to the player's right.
    /// </summary>
    static void PlaceEnemy(float distance)
    {
        Enemy.transform.position = Player.transform.position + new Vector3(distance, 0, 0);
    }

    [Fact]
    public void PrefightNamesBothFightersThenOpensTheArenaWithTheEnemysLook()
    {
        // Begin alone, without Arena, lets the test read Prefight before any frame runs. The
        // enemy's name and look are already drawn from RandomAppearance's lists, and the name list
        // holds no empty entry.
        Begin("Prefight");
        RandomAppearance random = Find<RandomAppearance>("RandomAppearance");
        Assert.DoesNotContain("", random.nameList);
        Assert.Contains(Find<Text>("enemyName").text, random.nameList);
        Assert.Equal(PlayerStats.playerName, Find<Text>("playerName").text);
        Assert.Contains(setEnemyAppearance.head, random.heads);
        Assert.Contains(setEnemyAppearance.face, random.faces);

        // The switch to the arena comes after the 59th frame and by the 61st.
        Host.Run(59);
        Assert.Equal("Prefight", Engine.activeScene);
        Host.Run(2);
        Assert.Equal("arena", Engine.activeScene);
        // The look drawn in Prefight reaches the arena enemy's face and head and the enemy
        // portrait through setEnemyAppearance's static fields. The legs take the drawn tint while
        // the face stays white.
        Assert.Equal(new[] { setEnemyAppearance.face, setEnemyAppearance.head, setEnemyAppearance.head },
            new[] { Part("Enemy", "face").sprite, Part("Enemy", "head").sprite, Find<ArenaPortraits>("ArenaPortraits").enemyHead.sprite });
        Assert.Contains(Part("Enemy", "weapon").sprite, random.weapons);
        Assert.Contains(Part("Enemy", "shield").sprite, random.shields);
        Assert.Equal(setEnemyAppearance.color, Part("Enemy", "legL").color);
        Assert.Equal(Color.white, Part("Enemy", "face").color);
    }

    [Fact]
    public void PlayerMovesFlipsAttacksKicksPushesAndDrinks()
    {
        Arena();
        // With EnemyAI switched off the enemy neither moves nor strikes, so only the player's
        // inputs change the values checked.
        Find<EnemyAI>("Enemy").enabled = false;
        Input.SetAxis("Horizontal", -1);
        Host.Run();
        Input.SetAxis("Horizontal", 0);
        // One frame of full left input gives a velocity of exactly -4 and flips the body to a
        // localScale.x of -1.
        Assert.Equal(-4, Player.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(-1, Player.transform.localScale.x);

        // Space attacks once the cooldown of half the weapon's attackSpeed has run out.
        float cooldown = Find<PlayerStats>("Player").getWeapon().attackSpeed * 0.5f;
        Host.RunSeconds(cooldown);
        // The first tap after the cooldown raises the static attack flag. A second tap straight
        // away falls inside the new cooldown and leaves the flag false.
        Host.Tap(KeyCode.Space);
        Assert.True(ArenaCombatControl.attack);
        Host.Tap(KeyCode.Space);
        Assert.False(ArenaCombatControl.attack);
        Host.RunSeconds(cooldown);
        Host.Tap(KeyCode.Space);
        Assert.True(Player.GetComponent<Animator>().GetBool("attack"));

        // Kick (W) and push (Q) each cost one stamina point. Stamina is refilled before each so
        // that one cost is measured at a time, and with 0.5 left the kick is refused.
        PlayerStats.stamina = PlayerStats.staminaMax;
        Host.Tap(KeyCode.W);
        Assert.Equal((true, PlayerStats.staminaMax - 1), (ArenaCombatControl.kick, PlayerStats.stamina));
        PlayerStats.stamina = PlayerStats.staminaMax;
        Host.Tap(KeyCode.Q);
        Assert.Equal((true, PlayerStats.staminaMax - 1), (ArenaCombatControl.push, PlayerStats.stamina));
        PlayerStats.stamina = 0.5f;
        Host.Tap(KeyCode.W);
        Assert.False(ArenaCombatControl.kick);

        PlayerStats.defensePotions = 1;
        int defense = PlayerStats.defense;
        // A defense potion adds 15 and is used up. The health potion then brings curHealth from
        // one below maxHealth up to maxHealth.
        Host.Tap(KeyCode.Alpha3);
        Assert.Equal((defense + 15, 0), (PlayerStats.defense, PlayerStats.defensePotions));
        PlayerStats.healthPotions = 1;
        PlayerStats.curHealth = PlayerStats.maxHealth - 1;
        Host.Tap(KeyCode.Alpha4);
        Assert.Equal(PlayerStats.maxHealth, PlayerStats.curHealth);
        // The 15-point boost wears off within 150 seconds.
        Host.RunSeconds(150);
        Assert.Equal(defense, PlayerStats.defense);

        // Leaving the arena before the 150 seconds are up takes the boost off too.
        PlayerStats.defensePotions = 1;
        Host.Tap(KeyCode.Alpha3);
        // The reward handler loads Town01 on the next frame.
        Find<ArenaPortraits>("ArenaPortraits").getReward();
        Host.Run();
        Assert.Equal(("Town01", defense), (Engine.activeScene, PlayerStats.defense));
    }

    [Fact]
    public void BlockDrainsStaminaLocksOutAfterThreeSecondsAndBreaksOnAKick()
    {
        Arena();
        Find<EnemyAI>("Enemy").enabled = false;
        // Setting both values to 10 gives a known start. Holding E drains 2 stamina a second, so
        // one frame leaves 10 - 2 * FrameTime, compared to three decimal places.
        PlayerStats.stamina = PlayerStats.staminaMax = 10;
        Input.Press(KeyCode.E);
        Host.Run();
        Assert.True(ArenaCombatControl.block);
        Assert.Equal(10 - 2 * Host.FrameTime, PlayerStats.stamina, 3);
        // The block lasts at least 2.9 seconds and ends by 3.1 even with E still held. The 2
        // seconds after E is released let it be raised again.
        Host.RunSeconds(2.9f);
        Assert.True(ArenaCombatControl.block);
        Host.RunSeconds(0.2f);
        Assert.False(ArenaCombatControl.block);
        Input.Release(KeyCode.E);
        Host.RunSeconds(2);

        Input.Press(KeyCode.E);
        Host.Run();
        Assert.True(ArenaCombatControl.block);
        float stamina = PlayerStats.stamina;
        // An enemy kick during a raised block breaks it and costs 3 stamina plus one FrameTime,
        // measured from the stamina read before that frame.
        EnemyAI.isEnemyKicking = true;
        Host.Run();
        EnemyAI.isEnemyKicking = false;
        Assert.False(ArenaCombatControl.block);
        Assert.Equal(stamina - 3 - Host.FrameTime, PlayerStats.stamina, 3);
        Input.Release(KeyCode.E);
        Host.Run();
    }

    [Fact]
    public void DashNeedsADoubleTapJumpNeedsGroundAndAnEnemyPushKnocksBack()
    {
        Arena();
        Find<EnemyAI>("Enemy").enabled = false;
        ArenaCombatControl control = Find<ArenaCombatControl>("Player");
        Rigidbody2D body = Player.GetComponent<Rigidbody2D>();
        PlayerStats.stamina = PlayerStats.staminaMax;
        // Two taps with no frame between them count as a double tap: the dash is on by the next
        // frame for 2.5 stamina and is over within half a second.
        Host.Tap(KeyCode.RightArrow);
        Host.Tap(KeyCode.RightArrow);
        Host.Run();
        Assert.True(control.dashD);
        Assert.Equal(PlayerStats.staminaMax - 2.5f, PlayerStats.stamina, 3);
        Host.RunSeconds(0.5f);
        Assert.False(control.dashD);
        // Taps 0.6 seconds apart are too slow to dash.
        Host.Tap(KeyCode.RightArrow);
        Host.RunSeconds(0.6f);
        Host.Tap(KeyCode.RightArrow);
        Host.Run();
        Assert.False(control.dashD);

        // Forces are compared as changes from a value read first, so earlier pushes and jumps
        // don't matter. Up gives no lift in the air and 300 once the player has touched the
        // ground.
        float lift = body.force.y;
        Host.Tap(KeyCode.UpArrow);
        Assert.Equal(lift, body.force.y);
        Host.Collide(Player, GameObject.Find("ground"));
        Host.Tap(KeyCode.UpArrow);
        Assert.Equal(lift + 300, body.force.y);

        float push = body.force.x;
        // Raising the static flag for one frame knocks the player back with 250 of force toward
        // negative x.
        EnemyAI.isEnemyPushing = true;
        Host.Run();
        EnemyAI.isEnemyPushing = false;
        Assert.True(control.knockBack);
        Assert.Equal(push - 250, body.force.x);

        // Stamina regains 1 per second, here from 1 to 2. Its cap is 5 plus a quarter of agility
        // above 1, so agility 9 gives 5 + 8 / 4 = 7.
        PlayerStats.stamina = 1;
        Host.RunSeconds(1);
        Assert.Equal(2, PlayerStats.stamina, 3);
        Assert.Equal(5 + (PlayerStats.agility - 1) / 4f, PlayerStats.staminaMax);
    }

    [Fact]
    public void EnemyWalksUpThrowsBananasFromAfarAndBacksOffWhenTooClose()
    {
        Arena();
        // With the AI on, five frames bring the enemy closer from wherever the arena placed it.
        float apart = Apart();
        Host.Run(5);
        Assert.True(Apart() < apart);

        // At 9 apart the enemy stands still and throws: within 1.5 seconds a banana copy exists.
        // It moves 5 units a second toward negative x and spins 360 degrees a second, with the
        // angle wrapped by % 360.
        PlaceEnemy(9);
        Host.RunSeconds(1.5f);
        GameObject banana = GameObject.FindGameObjectWithTag("projectile");
        Assert.Equal("banana(Clone)", banana.name);
        Vector3 position = banana.transform.position;
        float spin = banana.transform.localRotation.eulerAngles.z;
        Host.Run();
        Assert.Equal(-5 * Host.FrameTime, banana.transform.position.x - position.x, 3);
        Assert.Equal((spin + 360 * Host.FrameTime) % 360, banana.transform.localRotation.eulerAngles.z, 1);
        Assert.Equal(9, Apart(), 3);

        // The enemy turns to a player on its right; the banana in flight keeps its way.
        Player.transform.position = Enemy.transform.position + new Vector3(3, 0, 0);
        // Read again so that the next change covers only the frame after the player moved.
        position = banana.transform.position;
        Host.Run();
        Assert.True(EnemyAI.LookRight);
        Assert.Equal(Quaternion.identity, Enemy.transform.rotation);
        Assert.Equal(-5 * Host.FrameTime, banana.transform.position.x - position.x, 3);

        // Half a unit is too close: within half a second the enemy has moved away.
        PlaceEnemy(0.5f);
        Host.RunSeconds(0.5f);
        Assert.True(Apart() > 0.5f);
    }

    [Fact]
    public void TreeWaitsInTheAttackBandAndWalksUpFromBeyondTheThrowRange()
    {
        Arena();
        // At 1.2 apart the enemy holds its place for a whole second with a zero speed parameter.
        // At 13 it walks in and throws nothing.
        PlaceEnemy(1.2f);
        Host.RunSeconds(1);
        Assert.Equal(1.2f, Apart(), 3);
        Animator animator = Enemy.GetComponent<Animator>();
        Assert.Equal(0, animator.GetFloat("speed"));

        PlaceEnemy(13);
        Host.RunSeconds(0.5f);
        Assert.True(Apart() < 13);
        Assert.Null(GameObject.FindGameObjectWithTag("projectile"));
    }

    [Fact]
    public void EnemyReadsAggressionDrinksOnceAndIsPushedBack()
    {
        Arena();
        EnemyAI ai = Find<EnemyAI>("Enemy");
        // At 20 apart the Space taps can't reach, so only their count matters: seven are not read
        // as aggressive, and the eighth is.
        PlaceEnemy(20);
        for (int i = 0; i < 7; i++)
        {
            Host.Tap(KeyCode.Space);
        }
        Assert.False(ai.d_isPlayerAggresive());
        Host.Tap(KeyCode.Space);
        Assert.True(ai.d_isPlayerAggresive());

        // With original at 30, health 16 is not low and 14 is. The first low check drinks, taking
        // 14 to 29. A later low check at 10 leaves it at 10, so the enemy drinks once.
        ai.original = 30;
        ai.enemyHealth = 16;
        Assert.False(ai.d_isHpLow());
        ai.enemyHealth = 14;
        Assert.True(ai.d_isHpLow());
        Assert.Equal(29, ai.enemyHealth);
        ai.enemyHealth = 10;
        Assert.True(ai.d_isHpLow());
        Assert.Equal(10, ai.enemyHealth);

        // A player push at 2 apart changes the enemy's x force by 500 in one direction or the
        // other and sets its knockBack animation flag.
        PlaceEnemy(2);
        Rigidbody2D body = Enemy.GetComponent<Rigidbody2D>();
        float force = body.force.x;
        PlayerStats.stamina = PlayerStats.staminaMax;
        Host.Tap(KeyCode.Q);
        Assert.Equal(500, System.Math.Abs(body.force.x - force));
        Assert.True(Enemy.GetComponent<Animator>().GetBool("knockBack"));
    }

    [Fact]
    public void EnemyHealthGrowsWithWins()
    {
        Arena();
        EnemyAI ai = Find<EnemyAI>("Enemy");
        // winCount is static and outlives the test, so it is restored in finally even when an
        // assertion fails. Two wins roll health from 20 to 39, three from 45 to 59, and original
        // follows the roll.
        int wins = ArenaCombatControl.winCount;
        try
        {
            ArenaCombatControl.winCount = 2;
            ai.setEnemyHp();
            Assert.InRange(ai.enemyHealth, 20, 39);
            ArenaCombatControl.winCount = 3;
            ai.setEnemyHp();
            Assert.InRange(ai.enemyHealth, 45, 59);
            Assert.Equal(ai.enemyHealth, ai.original);
        }
        finally
        {
            ArenaCombatControl.winCount = wins;
        }
    }

    [Fact]
    public void PlayerWeaponAndKickHurtTheEnemyWithLocksAndAFlash()
    {
        Arena();
        EnemyAI ai = Find<EnemyAI>("Enemy");
        // With the AI off and health at 100, the damage dealt is 100 minus what is left. A weapon
        // hit falls between damageMin and damageMax - 1, each plus strength.
        ai.enabled = false;
        ai.enemyHealth = 100;
        GameObject weapon = Player.transform.FindChild("weapon").gameObject;
        GameObject kick = Player.transform.FindChild("kick").gameObject;
        WeaponStats held = Find<PlayerStats>("Player").getWeapon();
        Host.Touch(Enemy, weapon);
        Assert.InRange(100 - ai.enemyHealth, held.damageMin + PlayerStats.strength, held.damageMax - 1 + PlayerStats.strength);

        Color original = Part("Enemy", "head").color;
        // After the hit the enemy flashes: red at 0.1 seconds, a Color of (255, 255, 255, 1) at
        // 0.2, and its own colour again at 0.3.
        Host.RunSeconds(0.1f);
        Assert.Equal(Color.red, Part("Enemy", "head").color);
        Host.RunSeconds(0.1f);
        Assert.Equal(new Color(255, 255, 255, 1), Part("Enemy", "body").color);
        Host.RunSeconds(0.1f);
        Assert.Equal(original, Part("Enemy", "legR").color);

        // A kick right after the flash does nothing, and one 0.7 seconds later costs 2. An instant
        // repeat again does nothing, and another 0.2 seconds on a kick costs 2.
        float health = ai.enemyHealth;
        Host.Touch(Enemy, kick);
        Assert.Equal(health, ai.enemyHealth);
        Host.RunSeconds(0.7f);
        Host.Touch(Enemy, kick);
        Assert.Equal(health - 2, ai.enemyHealth);
        Host.Touch(Enemy, kick);
        Assert.Equal(health - 2, ai.enemyHealth);
        Host.RunSeconds(0.2f);
        Host.Touch(Enemy, kick);
        Assert.Equal(health - 4, ai.enemyHealth);
    }

    [Fact]
    public void EnemyWeaponKickAndBananaHurtThePlayerWithLocks()
    {
        Arena();
        EnemyAI ai = Find<EnemyAI>("Enemy");
        ai.enabled = false;
        // Block off and defense 4 fix the inputs. The enemy weapon's hit is bounded by the win
        // count: with no wins it costs 0 to 4, and with 4 wins it costs 4 to 9.
        ArenaCombatControl.block = false;
        PlayerStats.defense = 4;
        PlayerStats.curHealth = 50;
        Host.Touch(Player, Enemy.transform.FindChild("weapon").gameObject);
        int wins = ArenaCombatControl.winCount;
        Assert.InRange(50 - PlayerStats.curHealth, (int)(wins * 1.1f), 4 + (int)(wins * 1.25f));

        float health = PlayerStats.curHealth;
        GameObject kick = Enemy.transform.FindChild("kick").gameObject;
        // The enemy kick does nothing right after the weapon hit and costs 4 a second later.
        Host.Touch(Player, kick);
        Assert.Equal(health, PlayerStats.curHealth);
        Host.RunSeconds(1);
        Host.Touch(Player, kick);
        Assert.Equal(health - 4, PlayerStats.curHealth);

        Host.RunSeconds(1);
        GameObject banana = Object.Instantiate(ai.bananaPrefab, Player.transform.position, Quaternion.identity);
        // Two banana touches in one instant cost 4 only once; half a second later a touch costs 4
        // more.
        Host.Touch(Player, banana);
        Host.Touch(Player, banana);
        Assert.Equal(health - 8, PlayerStats.curHealth);
        Host.RunSeconds(0.5f);
        Host.Touch(Player, banana);
        Assert.Equal(health - 12, PlayerStats.curHealth);
        // The banana's own trigger with the player removes it after a frame. Assert.False reads it
        // through the bool conversion, which is false for a destroyed object.
        Host.Touch(banana, Player);
        Host.Run();
        Assert.False(banana);
    }

    [Fact]
    public void DamageIsHalvedByABlockElseLessAQuarterOfDefense()
    {
        Arena();
        PlayerStats stats = Find<PlayerStats>("Player");
        // A blocked 9 costs 4 (100 to 96) with no defense taken off. An unblocked 10 against
        // defense 7 costs 9, so a quarter of 7 counts as 1. A 5 against defense 37 costs nothing
        // and does not heal.
        PlayerStats.curHealth = 100;
        PlayerStats.defense = 7;
        ArenaCombatControl.block = true;
        stats.Damage(9);
        Assert.Equal(96, PlayerStats.curHealth);
        ArenaCombatControl.block = false;
        stats.Damage(10);
        Assert.Equal(87, PlayerStats.curHealth);
        PlayerStats.defense = 7 + 15 + 15;
        stats.Damage(5);
        Assert.Equal(87, PlayerStats.curHealth);
        Assert.False(stats.isPlayerDead());
    }

    [Fact]
    public void EnemyDeathCountsAWinAndTheRewardGoesToTheCoins()
    {
        Arena();
        EnemyAI ai = Find<EnemyAI>("Enemy");
        ArenaPortraits hud = Find<ArenaPortraits>("ArenaPortraits");
        int wins = ArenaCombatControl.winCount;
        try
        {
            // The first frame shows no rewards panel. A kick at 2 health kills: health goes to 0,
            // winCount rises by one and the static isEnemyDead flag is set. The panel opens on the
            // next frame with a reward from luck to 5 * luck - 1 coins.
            Host.Run();
            Assert.False(hud.rewardsPanel.activeSelf);
            ai.enemyHealth = 2;
            Host.Touch(Enemy, Player.transform.FindChild("kick").gameObject);
            Assert.Equal((0f, wins + 1, true), (ai.enemyHealth, ArenaCombatControl.winCount, EnemyAI.isEnemyDead));
            Host.Run();
            Assert.True(hud.rewardsPanel.activeSelf);
            int reward = int.Parse(hud.earnings.text);
            Assert.InRange(reward, PlayerStats.luck, 5 * PlayerStats.luck - 1);
            // The dead enemy stays for at least 2.4 seconds and is gone two frames later.
            Host.RunSeconds(2.4f);
            Assert.NotNull(GameObject.Find("Enemy"));
            Host.Run(2);
            Assert.Null(GameObject.Find("Enemy"));

            // The coin count is read in the arena and again from Town01's counter after getReward,
            // and the two differ by exactly the reward.
            int coins = Find<Money>("Canvas").getMoney();
            hud.getReward();
            Host.Run();
            Assert.Equal("Town01", Engine.activeScene);
            Assert.Equal(coins + reward, Find<Money>("Text_ Coin Counter").getMoney());
        }
        finally
        {
            ArenaCombatControl.winCount = wins;
        }
    }

    [Fact]
    public void OwnedBlessingsBoostTheArenaAndAreLostWhenThePlayerDies()
    {
        // Starting from Start before Arena gives base stats to compare against. Together the three
        // blessings add 1 to agility, strength, defense and vitality and 2 to luck.
        Begin("Start");
        PlayerStats.offenseBlessing = true;
        PlayerStats.defenseBlessing = true;
        PlayerStats.luckBlessing = true;
        int[] before = { PlayerStats.agility, PlayerStats.strength, PlayerStats.defense, PlayerStats.vitality, PlayerStats.luck };
        Arena();
        Assert.Equal(new[] { before[0] + 1, before[1] + 1, before[2] + 1, before[3] + 1, before[4] + 2 },
            new[] { PlayerStats.agility, PlayerStats.strength, PlayerStats.defense, PlayerStats.vitality, PlayerStats.luck });

        ArenaCombatControl.block = false;
        PlayerStats.curHealth = 1;
        PlayerStats stats = Find<PlayerStats>("Player");
        // Damage beyond the remaining health stops curHealth at 0. Death returns every stat to its
        // value before the blessings and clears all three blessings. GameOver loads after 3.9
        // seconds and within two more frames.
        stats.Damage(50);
        Assert.Equal((0f, true), (PlayerStats.curHealth, stats.isPlayerDead()));
        Assert.Equal(before, new[] { PlayerStats.agility, PlayerStats.strength, PlayerStats.defense, PlayerStats.vitality, PlayerStats.luck });
        Assert.False(PlayerStats.offenseBlessing || PlayerStats.defenseBlessing || PlayerStats.luckBlessing);
        Host.RunSeconds(3.9f);
        Assert.Equal("arena", Engine.activeScene);
        Host.Run(2);
        Assert.Equal("GameOver", Engine.activeScene);
    }

    [Fact]
    public void HudShowsBothFightersAndBodyContactShrinksTheHealthBar()
    {
        Arena();
        Find<EnemyAI>("Enemy").enabled = false;
        // Setting the potion count and then running a frame lets the HUD refresh it.
        PlayerStats.strengthPotions = 3;
        Host.Run();
        ArenaPortraits hud = Find<ArenaPortraits>("ArenaPortraits");
        EnemyAI ai = Find<EnemyAI>("Enemy");
        Assert.Equal((PlayerStats.playerName, setEnemyAppearance.enemyName), (hud.playerName.text, hud.enemyName.text));
        Assert.Equal((Find<setAppearance>("Player").getFace(), setEnemyAppearance.face), (hud.playerFace.sprite, hud.enemyFace.sprite));
        // Bars read current over maximum, with stamina shown to two decimals.
        Assert.Equal(PlayerStats.curHealth + " / " + PlayerStats.maxHealth, hud.healthBar.text);
        Assert.Equal(ai.enemyHealth + " / " + ai.original, hud.enemyHealthBar.text);
        Assert.Equal(PlayerStats.stamina.ToString("F2") + " / " + PlayerStats.staminaMax.ToString("F2"), hud.staminaBar.text);
        Assert.Equal("3", hud.strPot.text);

        Transform bar = GameObject.Find("healthbarFullp").transform;
        float width = bar.localScale.x;
        // One body contact with the enemy narrows the health bar's x scale by 0.3 / maxHealth:
        // with maxHealth 150 that is 0.002.
        Host.Collide(Enemy, Player);
        Assert.Equal(width - 0.3f / PlayerStats.maxHealth, bar.localScale.x, 4);
    }
}
