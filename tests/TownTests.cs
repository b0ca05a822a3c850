/*
 * Drives the town scenes with simulated axes, key taps, trigger contacts and F presses, checking
 * movement, camera follow, the attack cooldown, blocking, potions and door navigation. Host.Touch
 * raises a trigger callback between a door and the player, and Host.PressF then presses F against
 * that door. The tests change static fields such as PlayerStats and ArenaCombatControl.winCount,
 * which carry over between tests, so the last test saves winCount and restores it in a finally
 * block.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TownTests : SceneTest
{
    [Fact]
    public void PlayerWalksAttacksBlocksAndDrinksInTown()
    {
        Begin("Town01");
        GameObject player = GameObject.Find("Player");
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Animator animator = player.GetComponent<Animator>();
        Transform camera = GameObject.Find("Main Camera").transform;

        Input.SetAxis("Horizontal", -1);
        Input.SetAxis("Vertical", 0.5f);
        Vector3 cameraBefore = camera.position;
        Vector3 playerBefore = player.transform.position;
        Host.Run();
        // Axis input (-1, 0.5) at speed 5 gives a velocity of (-5, 2.5), and moving left flips
        // localScale.x to -1.
        Assert.Equal(new Vector2(-5, 2.5f), body.velocity);
        Assert.Equal(-1, player.transform.localScale.x);
        // In one frame the camera moves a tenth of the way toward the player's earlier position
        // offset by (0, 0.08, -10). Its orthographic size is the screen height divided by 200.
        Assert.Equal(Vector3.Lerp(cameraBefore, playerBefore + new Vector3(0, 0.08f, -10), 0.1f), camera.position);
        Assert.Equal(Screen.height / 200f, camera.GetComponent<Camera>().orthographicSize);

        // Space attacks at most once a second.
        Host.Tap(KeyCode.Space);
        Assert.True(animator.GetBool("attack"));
        Host.Tap(KeyCode.Space);
        // A second tap within the same second leaves attack false.
        Assert.False(animator.GetBool("attack"));
        Host.RunSeconds(1);
        Host.Tap(KeyCode.Space);
        Assert.True(animator.GetBool("attack"));

        // E holds the player still until released.
        Input.Press(KeyCode.E);
        Host.Run(3);
        // While E is held the velocity stays zero despite the axis input. Two frames after release
        // it returns to (-5, 2.5).
        Assert.Equal(Vector2.zero, body.velocity);
        Input.Release(KeyCode.E);
        Host.Run(2);
        Assert.Equal(new Vector2(-5, 2.5f), body.velocity);
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 0);

        PlayerStats.strengthPotions = 1;
        int strength = PlayerStats.strength;
        Host.Tap(KeyCode.Alpha1);
        // Potion 1 adds 15 strength and uses one potion, and the boost is gone after 150 seconds.
        Assert.Equal((strength + 15, 0), (PlayerStats.strength, PlayerStats.strengthPotions));
        Host.RunSeconds(150);
        Assert.Equal(strength, PlayerStats.strength);

        PlayerStats.maxHealth = 80;
        PlayerStats.curHealth = 10;
        PlayerStats.healthPotions = 2;
        Host.Tap(KeyCode.Alpha4);
        // Potion 4 heals 40. 10 becomes 50, then 90 is capped at the maximum of 80.
        Assert.Equal(50, PlayerStats.curHealth);
        Host.Tap(KeyCode.Alpha4);
        Assert.Equal((80f, 0), (PlayerStats.curHealth, PlayerStats.healthPotions));

        // Leaving the town before the 150 seconds are up takes the boost off too.
        PlayerStats.strengthPotions = 1;
        Host.Tap(KeyCode.Alpha1);
        Host.Touch(GameObject.Find("Church"), player);
        Host.PressF(GameObject.Find("Church"));
        // Entering the church with the boost still active restores base strength on the scene
        // change.
        Assert.Equal(("Church", strength), (Engine.activeScene, PlayerStats.strength));
    }

    [Fact]
    public void DoorsPromptOpenTheirSceneAndPlaceThePlayerOnReturn()
    {
        Begin("Town01");
        Host.Touch(GameObject.Find("Church"), GameObject.Find("Player"));
        // Touching the Church door sets the static spawnPointIndex to 0 and shows the prompt, and
        // leaving the trigger clears it.
        Assert.Equal((0, "Press [F] to Enter"), (EnterDoor.spawnPointIndex, Find<Text>("doorText").text));
        Host.Touch(GameObject.Find("Church"), GameObject.Find("Player"), "OnTriggerExit2D");
        Assert.Equal("", Find<Text>("doorText").text);

        Host.Touch(GameObject.Find("Church"), GameObject.Find("Player"));
        Host.PressF(GameObject.Find("Church"));
        Assert.Equal("Church", Engine.activeScene);
        Host.Tap(KeyCode.F);
        Assert.Equal("Town01", Engine.activeScene);
        // Inside the church, F returns to the town and places the player at spawnPoint0, the index
        // stored on entry.
        Assert.Equal(GameObject.Find("spawnPoint0").transform.position, GameObject.Find("Player").transform.position);

        // A shop returns to the town visited last.
        Begin("Town02");
        Host.Touch(GameObject.Find("DesertBlacksmith"), GameObject.Find("Player"));
        Host.PressF(GameObject.Find("DesertBlacksmith"));
        Assert.Equal("Blacksmith", Engine.activeScene);
        Host.Tap(KeyCode.F);
        Assert.Equal("Town02", Engine.activeScene);
        // DesertBlacksmith, index 7 in the tag list below, opens the shared Blacksmith scene, and
        // returning places the player at spawnPoint7 in Town02.
        Assert.Equal(GameObject.Find("spawnPoint7").transform.position, GameObject.Find("Player").transform.position);
    }

    [Fact]
    public void EachDoorTagSetsItsSpawnIndexAndTheMainSpawnNeverLoads()
    {
        // Tag order gives each door's spawn index. The first six doors are looked up in Town01 and
        // the rest in Town02.
        string[] tags = { "Church", "Blacksmith", "Arena", "MainSpawn", "NextTown", "Armoury", "DesertChurch", "DesertBlacksmith", "DesertArena" };
        for (int index = 0; index < tags.Length; index++)
        {
            Begin(index < 6 ? "Town01" : "Town02");
            Host.Touch(GameObject.Find(tags[index]), GameObject.Find("Player"));
            Assert.Equal(index, EnterDoor.spawnPointIndex);
        }
        Begin("Town02");
        Host.Touch(GameObject.Find("MainSpawn"), GameObject.Find("Player"));
        // MainSpawn shows no prompt, and pressing F keeps Town02 active.
        Assert.Equal("", Find<Text>("doorText").text);
        Host.PressF(GameObject.Find("MainSpawn"));
        Host.Run();
        Assert.Equal("Town02", Engine.activeScene);
    }

    [Fact]
    public void NextTownDoorShowsTheWinsAndOpensOnlyAtFive()
    {
        // winCount is static, so it is saved here and restored in finally whatever the asserts do.
        int wins = ArenaCombatControl.winCount;
        try
        {
            ArenaCombatControl.winCount = 4;
            Begin("Town01");
            Host.Touch(GameObject.Find("NextTown"), GameObject.Find("Player"));
            Assert.Equal(1, Find<CanvasGroup>("nextTownMessage").alpha);
            Assert.EndsWith("You have defeated: 4", Find<Text>("nextText").text);
            Assert.Equal("PRESS [F] TO LEAVE TOWN", Find<Text>("doorText").text);
            Host.PressF(GameObject.Find("NextTown"));
            Host.Run();
            // At 4 wins the message shows the count and the prompt appears, yet F leaves Town01
            // active.
            Assert.Equal("Town01", Engine.activeScene);

            Host.Touch(GameObject.Find("NextTown"), GameObject.Find("Player"), "OnTriggerExit2D");
            // Leaving the trigger hides the message and clears the prompt.
            Assert.Equal((0f, ""), (Find<CanvasGroup>("nextTownMessage").alpha, Find<Text>("doorText").text));

            ArenaCombatControl.winCount = 5;
            Host.PressF(GameObject.Find("NextTown"));
            // At 5 wins, F switches to the transition scene Town01ToTown02 even though the player
            // has left the trigger.
            Assert.Equal("Town01ToTown02", Engine.activeScene);
        }
        finally
        {
            ArenaCombatControl.winCount = wins;
        }
    }
}
