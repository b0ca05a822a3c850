using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Intended for the InbetweenAI.
/// </summary>
public class InBetweenAI : MonoBehaviour {

    private Animator myAnimator;

    private float speed = 3f;
    private Transform target;
    private bool moveallowed;
    private Transform half;
    /// <summary>
    /// Unused.
    /// </summary>
    private double[] heights = { -1.4, 1, 3.12, 5.33, 7.58};

    void Start () {

        half = GameObject.Find("HalfWay").transform;

        target = GameObject.FindGameObjectWithTag("Player").transform;
    }
	
	void Update () {

        // The Animator is fetched every frame; move needs it set before its first call.
        myAnimator = GetComponent<Animator>();
        move();
			
	}

    public void move()
    {
        if (moveallowed == true)
        {
            Debug.Log("moving");
            myAnimator.SetFloat("speed", 1f);
            transform.position = Vector2.MoveTowards(transform.position,
                target.transform.position, this.speed * Time.deltaTime);

            if (target.position.x <= transform.position.x) //If the player is to the left of the enemy.
            {
                transform.rotation = new Quaternion(0, 180f, 0, 0);
            }
            else if (target.position.x >= transform.position.x) //If the player is to the right of the enemy.
            {
                transform.rotation = Quaternion.identity;
            }

            // The arena chosen depends on which side of the HalfWay marker the player stands on;
            // exactly on it loads nothing.
            if (Vector3.Distance(transform.position, target.transform.position) < 1f)
            {
                moveallowed = false;

                Debug.Log("collide");
                if (target.position.x < half.position.x)
                {
                    SceneManager.LoadScene("GrassyArena");
                }
                if (target.position.x > half.position.x)
                {
                    SceneManager.LoadScene("SandyArena");
                }
            }
        }

    } // Moves towards the player and starts the fight when close enough.

    void OnTriggerEnter2D(Collider2D other) //If the player is in range then enemy will approach and then initiate fight.
    { 
        if (other.name == "Player")
        {
            // The foe only starts approaching after the player enters its trigger.
            moveallowed = true;
        }

    } // On Collision.

} 
