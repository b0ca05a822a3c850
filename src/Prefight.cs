/*
 * Shows both fighters' names and loads the arena once the count in time has run down in Update.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Prefight : MonoBehaviour
{
    public int time;
    public Text playerName;
    public Text enemyName;
    private PlayerStats player;
    private setEnemyAppearance enemy;

    void Start()
    {
        player = GameObject.Find("ShopPlayer").GetComponent<PlayerStats>();
        enemy = GameObject.Find("Enemy").GetComponent<setEnemyAppearance>();
    }

    // Update is called once per frame
    void Update()
    {
        playerName.text = PlayerStats.playerName;
        enemyName.text = setEnemyAppearance.enemyName;

        // The count drops by one per frame, not per second, so the wait depends on the frame rate.
        if (time > 0)
            time--;
        else
            SceneManager.LoadScene("arena");
    }
}
