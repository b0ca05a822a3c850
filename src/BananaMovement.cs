using UnityEngine;


/*
 *  Banana projectile script, it spins and flies in the direction the enemy is looking.
 */

public class BananaMovement : MonoBehaviour
{
    private float maxSpeed = 5f;
    private int BulletHealth = 1;
    private bool LookRight;     //the way the enemy looked when it threw this banana

    void Awake()
    {
        LookRight = EnemyAI.LookRight;
    }

    // Update is called once per frame
    void Update()
    {
        // if the enemy was looking right when it threw, then do the following:
        if (LookRight==true)
        {
            // Spins at 360 degrees per second, clockwise when moving right and counter-clockwise
            // when moving left.
            float r = 360*Time.deltaTime;
            float h = transform.localRotation.eulerAngles.z;
            transform.localRotation = Quaternion.Euler(new Vector3(0,0,h+-r));
            Vector3 position = this.transform.position;
            // Moves 5 units per second regardless of frame rate.
            Vector3 velocity = new Vector3(maxSpeed * Time.deltaTime, 0.0f, 0.0f);
            position += velocity;
            transform.position = position;
        }

        // if the enemy was looking left when it threw, then do the following:
        else
        {
            float r = 360*Time.deltaTime;
            float h = transform.localRotation.eulerAngles.z;
            transform.localRotation = Quaternion.Euler(new Vector3(0,0,h+r));
            Vector3 position = this.transform.position;
            Vector3 velocity = new Vector3(-maxSpeed * Time.deltaTime, 0.0f, 0.0f);
            position += velocity;
            transform.position = position;
        }
    }

    //destory the banana if hit
    private void OnTriggerEnter2D()
    {
        // Any trigger contact destroys it, including contacts with the enemy or other bananas.
        Destroy(this.gameObject);
    }
}
