/*
 * Returns from a shop scene to the town recorded in EnterDoor.townIndex when F is pressed; any
 * townIndex other than 1 or 2 does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShopMenu : MonoBehaviour
{
    public string sceneName;
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("f"))
        {
            Debug.Log(EnterDoor.townIndex);
            if (EnterDoor.townIndex == 1)
            {
                SceneManager.LoadScene("Town01");
            }
            else if (EnterDoor.townIndex == 2)
            {
                SceneManager.LoadScene("Town02");
            }
        }
    }
}
