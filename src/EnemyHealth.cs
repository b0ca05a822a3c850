/*
 * Makes the enemy's collider ignore the object named weapon. When this object touches the object
 * named Player, it sends Player ApplyDamageP and ChangeHealthBarp with 1, and a missing receiver
 * is tolerated.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour {
    
    private void Start()
    {
        GameObject weapon = GameObject.Find("weapon");

        Physics2D.IgnoreCollision(weapon.GetComponent<Collider2D>(), GetComponent<Collider2D>());
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.name == "Player")
        {
            Debug.Log("Player hit");
            other.gameObject.SendMessage("ApplyDamageP", 1, SendMessageOptions.DontRequireReceiver);
            other.gameObject.SendMessage("ChangeHealthBarp", 1, SendMessageOptions.DontRequireReceiver);
        }

        
    }
    
}
