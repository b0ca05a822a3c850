using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests run in the example's scenes on the one stand-in world, one test at a time.
/// </summary>
public abstract class SceneTest
{
    static SceneTest()
    {
        Scenes.Register();
        Host.Screen = null;
    }

    // Starts the scene and runs its first frame.
    protected static void Begin(string scene)
    {
        Host.Begin(scene);
        Host.Run();
    }

    protected static T Find<T>(string name)
    {
        return Host.Find<T>(name);
    }

    protected static void SetCoins(Money money, int coins)
    {
        money.decreaseCoins(money.getMoney());
        money.increaseCoins(coins);
    }

    protected static SpriteRenderer Part(string owner, string part)
    {
        return GameObject.Find(owner).transform.FindChild(part).GetComponent<SpriteRenderer>();
    }
}
