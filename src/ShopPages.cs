/*
 * Switches between two CanvasGroup pages found by name, showing and enabling one while hiding and
 * disabling the other. The shared button reads Next or Back. Start shows the first page, and
 * swapPage flips them.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPages : MonoBehaviour
{

    public Text buttonText;
    CanvasGroup axePanel;
    CanvasGroup swordPanel;

    public string[] panelName;
    
    

    // Start is called before the first frame update
    void Start()
    {
        // panelName needs at least two entries, each naming a scene object with a CanvasGroup.
        axePanel = GameObject.Find(panelName[0]).GetComponent<CanvasGroup>();
        swordPanel = GameObject.Find(panelName[1]).GetComponent<CanvasGroup>();

        axePanel.alpha = 1;
        axePanel.interactable = true;
        swordPanel.alpha = 0;
        swordPanel.interactable = false;
        buttonText.text = "Next";
        swordPanel.blocksRaycasts = false;

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void swapPage()
    {
        // Only the two exact alpha pairs are handled; if something else has left both panels at
        // alpha 1, the click changes nothing.
        if (axePanel.alpha == 1 && swordPanel.alpha == 0)
        {
            swordPanel.alpha = 1;
            swordPanel.interactable = true;
            axePanel.alpha = 0;
            axePanel.interactable = false;
            buttonText.text = "Back";
            swordPanel.blocksRaycasts = true;
        }
        else if (axePanel.alpha == 0 && swordPanel.alpha == 1)
        {
            axePanel.alpha = 1;
            axePanel.interactable = true;
            swordPanel.alpha = 0;
            swordPanel.interactable = false;
            buttonText.text = "Next";
            swordPanel.blocksRaycasts = false;
        }
    }
}
