using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Menu buttons; each public method is wired to a button and loads a scene by its exact name.
/// </summary>
public class MainMenu : MonoBehaviour
{
    PlayerStats stats;

    void Start() 
    {
        // Needs an object named CharacterDisplay with a PlayerStats component in the menu scene,
        // or Start throws.
        stats = GameObject.Find("CharacterDisplay").GetComponent<PlayerStats>();
    }
   
    void Update() 
    {
        
    }

    /// each method is called by the button pressed and loads the matching scene.

    public void OnClickPlay() 
    {
        SceneManager.LoadScene("CharacterCreator");
    }

    public void OnClickHowTo() 
    {
        SceneManager.LoadScene("HowToPlay");
    }
}
