using UnityEngine;

/// <summary>
/// Used for InBetweenArea.
/// </summary>
public class InBetween : MonoBehaviour {

    private Rigidbody2D Player;

    private Animator myAnimator;

    [SerializeField]
    private float speed;
    private bool LookRight = true;
    private bool canMove = true;
    private bool canJump = true;

    void Start () { //Initialization of variables.

        Player = GetComponent<Rigidbody2D>();
        myAnimator = GetComponent<Animator>();

    } // Init..

    void Update () {

        Jump();
		
	} // If the up key is pressed, then jump.

    private void Jump() { //If the player presses the up arrow, then jump. Resets on collision.

        // One jump until the body touches something tagged ground.
        if (Input.GetKeyDown(KeyCode.UpArrow) && canJump == true)
        {
            canJump = false;
            
            Player.AddForce(new Vector2(0, 400));
        }

    } // Player jump.

    private void OnCollisionEnter2D(Collision2D coll) { if (coll.gameObject.tag == "ground"){ canJump = true; } } // When player lands on the ground.
}
