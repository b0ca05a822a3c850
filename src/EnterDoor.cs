/*
 * A door trigger that records, in the static spawnPointIndex, which spawn point the player should
 * use next, chosen from this door's own tag, and loads sceneName when the player presses F inside
 * it. When a level finishes loading, OnLevelWasLoaded places the player at
 * spawnPoint[spawnPointIndex], so the value set before the load picks where they appear. Start
 * records in the static townIndex which town is active; ShopMenu reads it to return there. Index 3
 * never loads a scene from here, and index 4 loads only in Town01 once ArenaCombatControl.winCount
 * reaches 5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EnterDoor : MonoBehaviour
{
    public string sceneName;

    public GameObject player;
    /// <summary>
    /// Indexed by spawnPointIndex, so it needs more entries than the largest index a door can set,
    /// for example at least 9 after a DesertArena door.
    /// </summary>
    public Transform[] spawnPoint;

    public Text doorText;
    /// <summary>
    /// Static, so every door shares it and it survives scene loads; it starts at 3, the same value
    /// a MainSpawn door sets.
    /// </summary>
    public static int spawnPointIndex = 3;

    /// <summary>
    /// Stays 0 until Start runs in Town01 or Town02.
    /// </summary>
    public static int townIndex;

    CanvasGroup progressionMessage;
    Text textNext;

    void OnLevelWasLoaded()
    {
        player.transform.position = spawnPoint[spawnPointIndex].position;

        
    }

    void Start()
    {
        // Other scene names leave townIndex unchanged, so a shop scene keeps the town the player
        // came from.
        if (SceneManager.GetActiveScene().name == "Town01")
        {
            townIndex = 1;
        }
        else if (SceneManager.GetActiveScene().name == "Town02")
        {
            townIndex = 2;
        }
        Debug.Log("Town index: " + townIndex);
    }

    void OnTriggerEnter2D(Collider2D collider)
    {

    
        // The tag is read from this door, not from the collider, and the index is set for any
        // collider entering, before the Player check below; a door with none of these tags keeps
        // whatever index another door set last.
        if (this.CompareTag("Church"))
        {
            spawnPointIndex = 0;
            Debug.Log("The index is:" + spawnPointIndex);
        }
        else if (this.CompareTag("Blacksmith"))
        {
            spawnPointIndex = 1;
            Debug.Log("The index is:" + spawnPointIndex);
        }
        else if (this.CompareTag("Arena"))
        {
            spawnPointIndex = 2;
            Debug.Log("The index is:" + spawnPointIndex);
        }
        else if (this.CompareTag("MainSpawn"))
        {
            spawnPointIndex = 3;
            Debug.Log("The index is:" + spawnPointIndex);
        }
        else if (this.CompareTag("NextTown"))
        {
            spawnPointIndex = 4;
            Debug.Log("The index is:" + spawnPointIndex);
        }
        else if (this.CompareTag("Armoury"))
        {
            spawnPointIndex = 5;
            Debug.Log("The index is:" + spawnPointIndex);
        }
        else if (this.CompareTag("DesertChurch"))
        {
            spawnPointIndex = 6;
            Debug.Log("The index is:" + spawnPointIndex);
        }
        else if (this.CompareTag("DesertBlacksmith"))
        {
            spawnPointIndex = 7;
            Debug.Log("The index is:" + spawnPointIndex);
        }
        else if (this.CompareTag("DesertArena"))
        {
            spawnPointIndex = 8;
            Debug.Log("The index is:" + spawnPointIndex);
        }

        // Index 3 never loads from this path, and index 4 is handled below with its own win
        // requirement.
        if (collider.CompareTag("Player") && spawnPointIndex != 3 && spawnPointIndex != 4)
        {
            doorText.text = "Press [F] to Enter";

            // This only fires if F goes down on the very frame of entry; later presses are caught
            // in OnTriggerStay2D.
            if (Input.GetKeyDown("f"))
            {
                SceneManager.LoadScene(sceneName);
            }
        }

        if (collider.CompareTag("Player") && spawnPointIndex == 4)
        {
            if (SceneManager.GetActiveScene().name == "Town01")
            {
                // Both objects are found by name each time, so the scene must contain nextText and
                // nextTownMessage.
                textNext = GameObject.Find("nextText").GetComponent<Text>();
                progressionMessage = GameObject.Find("nextTownMessage").GetComponent<CanvasGroup>();
                progressionMessage.alpha = 1;
                // With winCount 3 this shows "You have defeated: 3", and F is ignored until the
                // count reaches 5.
                textNext.text = "You must have defeated 5 opponents to enter the next town.\n\nYou have defeated: " + ArenaCombatControl.winCount.ToString();

                doorText.text = "PRESS [F] TO LEAVE TOWN";

                if (Input.GetKeyDown("f") && ArenaCombatControl.winCount >= 5)
                {
                    
                    SceneManager.LoadScene(sceneName);
                }
            }
        }
    }

    void OnTriggerStay2D(Collider2D collider)
    {
        // Repeats the entry rules every frame while the player stays inside, so F can be pressed
        // at any time.
        if (collider.tag == "Player" && spawnPointIndex != 3 && spawnPointIndex != 4)
        {
            if (Input.GetKeyDown("f"))
            {   
                SceneManager.LoadScene(sceneName);
            }
        }
        else if (collider.CompareTag("Player") && spawnPointIndex == 4)
        {
            // All three must hold; with winCount 4, pressing F does nothing.
            if (SceneManager.GetActiveScene().name == "Town01" && Input.GetKeyDown("f") && ArenaCombatControl.winCount >= 5)
            {
                SceneManager.LoadScene(sceneName);
            }
        }
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            if (SceneManager.GetActiveScene().name == "Town01")
            {
                if (spawnPointIndex == 4)
                {
                    // Only the index-4 door showed this message, and progressionMessage is
                    // assigned only when that door was entered.
                    progressionMessage.alpha = 0;
                }
                doorText.text = string.Empty;
            }
            else
            {
                doorText.text = string.Empty;
            }
        }
    }

    int GetTownIndex()
    {
        return townIndex;
    }

}
