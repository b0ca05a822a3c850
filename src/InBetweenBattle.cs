using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Script is used for the area of InbetweenArea and deals with situation where enemies are present, before proceeding.
/// </summary>
public class InBetweenBattle : MonoBehaviour {

    private GameObject enemy;
    private Transform offset;
    public int numEnemies;
    public int old;

    public bool allEnemiesDead;

	// Use this for initialization
	void Start () {

        enemy = GameObject.Find("Enemy");
        // Adds 0 to 2 copies of the Enemy, each one unit further right.
        numEnemies = Random.Range(0, 3);
        old = numEnemies;

        for (int i = 0; i < numEnemies; i++) //Instantiate enemies.
        {
            Instantiate(enemy, new Vector2(enemy.transform.position.x + 2 + i, enemy.transform.position.y), Quaternion.identity);
        }
		
	} // Initializiation and setup.
	
	void Update () {

        // Nothing in this script lowers the count, so -1 must be set elsewhere.
        if (numEnemies == -1) // After all enemies are dead proceed.
        {
            allEnemiesDead = true;
            Invoke("ExitArena", 2.4f);
        }
			
	} // If all enemies are dead, then moves on to the next area.

    public void ExitArena()
    {
        allEnemiesDead = false;
        numEnemies = old;
        SceneManager.LoadScene("Town01ToTown02");
    } // Loads the next area scene.
}
