using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Displays the tutorial.
/// </summary>
public class HowToPlay : MonoBehaviour {

    public Text buttonText;

    private CanvasGroup controlPage;
    private CanvasGroup secondPage;
    
    void Start () {
        //Find items that will be manipulated during runtime.
        controlPage = GameObject.Find("ControlsPage").GetComponent<CanvasGroup>();
        secondPage = GameObject.Find("SecondPage").GetComponent<CanvasGroup>();
        //Starting values.
        controlPage.alpha = 1f; controlPage.interactable = true;
        // The hidden page must not block raycasts, or it would catch clicks meant for the visible
        // page.
        secondPage.alpha = 0f; secondPage.interactable = false; secondPage.blocksRaycasts = false;
        buttonText.text = "Next Page";
    }

    void Update () {

    } // Empty.

    public void OnClickMainMenu()
    {
        SceneManager.LoadScene("Start");
    } // Goes back to start.

    public void NextPage()
    {
        // The page is found from the alpha values, so both must only change here or the button
        // stops working.
        if (controlPage.alpha == 1f && secondPage.alpha == 0f) //If on the first page.
        {
            secondPage.alpha = 1f; secondPage.interactable = true;
            controlPage.alpha = 0f; controlPage.interactable = false;
            buttonText.text = "Previous page";
            secondPage.blocksRaycasts = true; //Allow the second page to be clicked.
        }
        else if (controlPage.alpha == 0f && secondPage.alpha == 1f) //If on the second page.
        {
            controlPage.alpha = 1f; controlPage.interactable = true;
            secondPage.alpha = 0f; secondPage.interactable = false;
            buttonText.text = "Next Page";
            secondPage.blocksRaycasts = false; //Dont allow second page to be clicked.
        }
    } // Switches between pages on the click of the Next or Back buttons.

} //End of HowToPlay class.
