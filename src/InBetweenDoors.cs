using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Door trigger that records which town and spawn slot to use through the static fields on
/// EnterDoor, then loads sceneName when F is pressed.
/// </summary>
public class InBetweenDoors : MonoBehaviour
{
    public string sceneName;                //string for storing the name of the scene to load
    public GameObject player;               //To find the player in the game world
    public Transform[] spawnPoint;          //an array to store the positions of the door
    public Text doorText;                   //Text variable for displaying text when in range of a door

    /// <summary>
    /// Runs after a scene load; EnterDoor.spawnPointIndex must be a valid index into spawnPoint, so
    /// each scene needs at least as many spawn points as the highest index any door sets.
    /// </summary>
    void OnLevelWasLoaded()
    {
        //On startup place the player in the correct door position spawnPoint array
        player.transform.position = spawnPoint[EnterDoor.spawnPointIndex].position;
    }

    void Start()
    {
    }


    void OnTriggerEnter2D(Collider2D collider)
    {
        //Set the index to spawn the player in the correct spot
        if (this.CompareTag("ToTown01"))
        {
            EnterDoor.townIndex = 1;
            EnterDoor.spawnPointIndex = 0;
            Debug.Log("The index is:" + EnterDoor.spawnPointIndex);
        }

        if (this.CompareTag("ToTown02"))
        {
            EnterDoor.townIndex = 2;
            EnterDoor.spawnPointIndex = 1;
            Debug.Log("The index is:" + EnterDoor.spawnPointIndex);
        }
        //If the player enters the trigger of the door allow the player to enter the corrosponding town
        if (collider.CompareTag("Player") && EnterDoor.spawnPointIndex == 0)
        {
            doorText.text = "Press [F] to go to Medieval Town";
            // GetKeyDown is only true on the frame the key goes down, so this branch fires only if
            // F is pressed on the exact entry frame; the stay handler below covers later presses.
            if (Input.GetKeyDown("f"))
            {
                // Index 4 is what the destination scene reads in OnLevelWasLoaded, so that scene's
                // spawnPoint array needs at least five entries.
                EnterDoor.spawnPointIndex = 4;
                //Load the next scene defined in the scenename string
                SceneManager.LoadScene(sceneName);
            }
        }

        //If the player enters the trigger of the door allow the player to enter the corrosponding town
        if (collider.CompareTag("Player") && EnterDoor.spawnPointIndex == 1)
        {
            doorText.text = "Press [F] to go to Desert Town";
            if (Input.GetKeyDown("f"))
            {
                EnterDoor.spawnPointIndex = 4;
                //Load the next scene defined in the scenename string
                SceneManager.LoadScene(sceneName);
            }
        }
       
    }
    
    /// <summary>
    /// Checked every physics step while the player stays inside, so F can be pressed at any time
    /// after entering; doors with spawnPointIndex 3 never load from here.
    /// </summary>
    void OnTriggerStay2D(Collider2D collider)
    {
    // When the player interacts with a door load the relevant scene
        if (collider.tag == "Player" && EnterDoor.spawnPointIndex != 3)
        {
            if (Input.GetKeyDown("f"))
            {
                EnterDoor.spawnPointIndex = 4;
                SceneManager.LoadScene(sceneName);
            }
        }
    } 
    
    void OnTriggerExit2D (Collider2D collider)
    {
        //When the player exits the trigger reset the text value
        if (collider.tag == "Player")
        {
            // Clears the prompt so it does not stay on screen after the player walks away.
            doorText.text = string.Empty;
        }
    }

}
