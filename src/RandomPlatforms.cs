using UnityEngine;

/// <summary>
/// Scatters platform and enemy copies at random positions across fixed height rows.
/// </summary>
public class RandomPlatforms : MonoBehaviour
{
    GameObject platform;
    GameObject enemy;
    int numPlatforms;
    int ranIndex;
    int numEnemies;

    /// <summary>
    /// Valid heights; one is picked at random for each copy.
    /// </summary>
    double[] heights = new double[] { -1.39, 1.0, 4.11, 6.32, 8.57 };

    void Start()
    {
        // initialize variabels for the numebr of platforms and enemies spawned in the world
        platform = GameObject.Find("platform");
        // Int range excludes the maximum: 30 to 59 platforms and 2 to 4 enemies.
        numPlatforms = Random.Range(30, 60);

        enemy = GameObject.Find("Enemy");
        numEnemies = Random.Range(2, 5);

        //for loop, used to spawn the amount of platforms defined in the numberplatforms variable
        for (int i = 0; i < numPlatforms; i++)
        {
            //used to position platforms at varying height to provide a more diverse map layout
            ranIndex = Random.Range(0, heights.Length);
            Instantiate(platform, new Vector3(Random.Range(-20, 67), (float)heights[ranIndex], 10), Quaternion.identity);
        }

        //for loop, used to spawn enemies in the game world in srtting locations
        for (int i = 0; i < numEnemies; i++)
        {
            ranIndex = Random.Range(0, heights.Length);
            // Enemies spread over a wider x range than platforms, so some may spawn over no
            // platform.
            Instantiate(enemy, new Vector2(Random.Range(-10, 124), (float)heights[ranIndex]), Quaternion.identity);

        }

    }
}
