/*
 * Makes the player's collider ignore the object named weapon, and sends damage messages to enemies
 * it collides with.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{






    // Start is called before the first frame update
    void Start()
    {
        GameObject weapon;
        weapon = GameObject.Find("weapon");
        Physics2D.IgnoreCollision(weapon.GetComponent<Collider2D>(), this.GetComponent<Collider2D>());

    }

    void OnCollisionEnter2D(Collision2D other)
    {
        // Instantiate appends "(Clone)" to the names of copies, so both spellings are matched.
        if (other.gameObject.name == "Enemy" || other.gameObject.name == "Enemy(Clone)")
        {
            Debug.Log("Enemy hit");
            other.gameObject.SendMessage("ApplyDamageE", 1, SendMessageOptions.DontRequireReceiver);
            other.gameObject.SendMessage("ChangeHealthBare", 1, SendMessageOptions.DontRequireReceiver);
        }
    }
}
