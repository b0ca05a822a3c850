/*
 * Runs the Town01ToTown02 scene and checks jumping, the camera, how a touched foe leads to one of
 * two arenas, the random spread of foes and platforms, reloads, and the doors to the towns. Tests
 * open the scene with Begin, drive it with Host taps, touches and frames, and find objects by
 * name. RunUntilLoaded waits for a scene change within a time limit.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InBetweenTests : SceneTest
{
    static GameObject Player { get { return GameObject.Find("Player"); } }

    // Runs until the scene changes, for at most the given seconds.
    static void RunUntilLoaded(float seconds)
    {
        // Frames run up to seconds / FrameTime and stop as soon as the scene changes; with a frame
        // time of 0.02 seconds, 10 seconds allows 500 frames.
        string scene = Engine.activeScene;
        for (int i = 0; i < seconds / Host.FrameTime && Engine.activeScene == scene; i++)
        {
            Host.Run();
        }
    }

    [Fact]
    public void FoeThePlayerWalkedIntoWalksUpAndOpensTheArena()
    {
        // Seed 5 fixes the random layout for this test.
        Random.InitState(5);
        Begin("Town01ToTown02");
        Rigidbody2D body = Player.GetComponent<Rigidbody2D>();
        // Two taps give 400 upward in all, so the second adds no lift in the air; after ground
        // contact, another tap adds 400.
        Host.Tap(KeyCode.UpArrow);
        Host.Tap(KeyCode.UpArrow);
        Assert.Equal(400, body.force.y);
        Host.Collide(Player, GameObject.Find("ground"));
        Host.Tap(KeyCode.UpArrow);
        Assert.Equal(800, body.force.y);

        Transform camera = GameObject.Find("Main Camera").transform;
        // Each frame the camera moves a tenth of the way toward a point 0.3 above and 10 behind
        // the player. Its size is Screen.height / 80, which is 13.5 at the default 1080.
        Vector3 expected = Vector3.Lerp(camera.position, Player.transform.position + new Vector3(0, 0.3f, -10), 0.1f);
        Host.Run();
        Assert.Equal(expected, camera.position);
        Assert.Equal(Screen.height / 80f, camera.GetComponent<Camera>().orthographicSize);

        GameObject foe = GameObject.Find("Enemy");
        Vector3 start = foe.transform.position;
        // The foe stays put until it touches the player, then closes in, and the grassy arena
        // loads within 10 seconds.
        Host.Run(5);
        Assert.Equal(start, foe.transform.position);
        Host.Touch(foe, Player);
        Host.Run();
        Assert.True(Vector3.Distance(foe.transform.position, Player.transform.position) < Vector3.Distance(start, Player.transform.position));
        RunUntilLoaded(10);
        Assert.Equal("GrassyArena", Engine.activeScene);
    }

    [Fact]
    public void PlayerRightOfHalfWayFightsInTheSandyArena()
    {
        Begin("Town01ToTown02");
        GameObject foe = GameObject.Find("Enemy");
        // Placed one unit right of HalfWay, the same touch opens the sandy arena instead.
        Player.transform.position = GameObject.Find("HalfWay").transform.position + new Vector3(1, 0, 0);
        foe.transform.position = Player.transform.position + new Vector3(2, 0, 0);
        Host.Touch(foe, Player);
        RunUntilLoaded(2);
        Assert.Equal("SandyArena", Engine.activeScene);
    }

    [Fact]
    public void ExtraFoesAndPlatformsSpreadAtTheFiveHeights()
    {
        Begin("Town01ToTown02");
        GameObject[] all = Engine.Objects().ToArray();
        // There are 0 to 2 extra foes on top of 2 to 4 others, and 30 to 59 platforms that sit
        // only at the five heights with x from -20 to 66.
        int extra = Find<InBetweenBattle>("InBetweenBattle").numEnemies;
        Assert.InRange(extra, 0, 2);
        Assert.InRange(all.Count(o => o.name == "Enemy(Clone)") - extra, 2, 4);
        GameObject[] platforms = all.Where(o => o.name == "platform(Clone)").ToArray();
        Assert.InRange(platforms.Length, 30, 59);
        float[] heights = { -1.39f, 1.0f, 4.11f, 6.32f, 8.57f };
        Assert.All(platforms, p => Assert.Contains(p.transform.position.y, heights));
        Assert.All(platforms, p => Assert.InRange(p.transform.position.x, -20, 66));
        // Every extra foe shares the first Enemy's height, and its x falls from first.x + 2 up to
        // first.x + 2 + extra, so with 2 extras x lies in [first.x + 2, first.x + 4).
        Vector3 first = GameObject.Find("Enemy").transform.position;
        Assert.Equal(extra, all.Count(o => o.name == "Enemy(Clone)" && o.transform.position.y == first.y
            && o.transform.position.x >= first.x + 2 && o.transform.position.x < first.x + 2 + extra));
    }

    [Fact]
    public void ExitArenaReopensTheAreaAndSoDoesTheLastFoe()
    {
        Begin("Town01ToTown02");
        InBetweenBattle battle = Find<InBetweenBattle>("InBetweenBattle");
        // ExitArena reloads this scene on the next frame, so a new InBetweenBattle replaces the
        // old one.
        battle.ExitArena();
        Host.Run();
        Assert.Equal("Town01ToTown02", Engine.activeScene);
        Assert.NotSame(battle, Find<InBetweenBattle>("InBetweenBattle"));

        battle = Find<InBetweenBattle>("InBetweenBattle");
        Host.Run();
        int old = battle.numEnemies;
        // A count of -1 marks every foe dead on the next frame, and the reload follows between 2.3
        // and 2.5 seconds later. The old object's flag and count are then back to their earlier
        // values.
        battle.numEnemies = -1;
        Host.Run();
        Assert.True(battle.allEnemiesDead);
        Host.RunSeconds(2.3f);
        Assert.Same(battle, Find<InBetweenBattle>("InBetweenBattle"));
        Host.RunSeconds(0.2f);
        Assert.NotSame(battle, Find<InBetweenBattle>("InBetweenBattle"));
        Assert.Equal((false, old), (battle.allEnemiesDead, battle.numEnemies));
    }

    [Fact]
    public void DoorsPromptTheirTownAndPlaceThePlayerAtItsFifthSpawnPoint()
    {
        Begin("Town01ToTown02");
        // Touching ToTown01 sets the static town and spawn indexes and the prompt. Leaving the
        // trigger clears the prompt, and pressing F inside it loads Town01.
        Host.Touch(GameObject.Find("ToTown01"), Player);
        Assert.Equal((1, 0, "Press [F] to go to Medieval Town"), (EnterDoor.townIndex, EnterDoor.spawnPointIndex, Find<Text>("doorText").text));
        Host.Touch(GameObject.Find("ToTown01"), Player, "OnTriggerExit2D");
        Assert.Equal("", Find<Text>("doorText").text);
        Host.Touch(GameObject.Find("ToTown01"), Player);
        Host.PressF(GameObject.Find("ToTown01"));
        Assert.Equal("Town01", Engine.activeScene);
        // Both towns put the player on spawnPoint4.
        Assert.Equal(GameObject.Find("spawnPoint4").transform.position, Player.transform.position);

        Begin("Town01ToTown02");
        Host.Touch(GameObject.Find("ToTown02"), Player);
        Assert.Equal((2, 1, "Press [F] to go to Desert Town"), (EnterDoor.townIndex, EnterDoor.spawnPointIndex, Find<Text>("doorText").text));
        // Here F is held down while the touch happens and one frame runs, which also enters the
        // town.
        Input.Press(KeyCode.F);
        Host.Touch(GameObject.Find("ToTown02"), Player);
        Host.Run();
        Input.Release(KeyCode.F);
        Assert.Equal("Town02", Engine.activeScene);
        Assert.Equal(GameObject.Find("spawnPoint4").transform.position, Player.transform.position);
    }
}
