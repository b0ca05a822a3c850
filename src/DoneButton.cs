/*
 * Finishes character creation. The done button heals the stats, then loads Town01 only if every
 * point is spent and a name was entered; otherwise it reveals the error message.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DoneButton : MonoBehaviour {

    PlayerStats stats;
    CanvasGroup canvasGroup;


    // Use this for initialization
    void Start()
    {
        stats = GameObject.Find("CharacterDisplay").GetComponent<PlayerStats>();
        canvasGroup = GameObject.Find("errorMessage").GetComponent<CanvasGroup>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnClickDone()
    {
        // Healing runs on every click, before the checks.
        stats.heal();

        if (ChooseCharStats.unallocated == 0 && ChooseCharStats.playerName != null)
        {
            SceneManager.LoadScene("Town01");
        }
        else
        {
            canvasGroup.alpha = 1f;
        }
    }
}
