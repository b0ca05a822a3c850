/*
 * Holds an inspector-assigned set of potion sprites and, at start, fetches the setAppearance
 * component of the object named "potion".
 */
using UnityEngine;

/*
 *  Potion sprite options script
 */

public class DrinkingPots : MonoBehaviour
{
    public Sprite[] potOptions;
    private setAppearance playerLooks;
    private int curPot;
    
    void Start()
    {
        playerLooks = GameObject.Find("potion").GetComponent<setAppearance>();
        curPot = 0;
    }
    
    void Update()
    {
    }
}
