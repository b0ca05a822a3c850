using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/*
 * This script returns the player to the main menu when needed.
 */

public class BackToMainScreen : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {	
    }

    // Update is called once per frame
    void Update()
    {

    }

    //method call to retunr to the main menu
    public void OnClickPlay()
    {
        // The scene name must match a scene included in the build settings.
        SceneManager.LoadScene("Start");
    }
}
