using UnityEngine;
using UnityEditor;

/*
 *  Player Script for the arena combat sequences
 */

public class ArenaCombatControl : MonoBehaviour
{
    private Rigidbody2D Player;                     //The rigidbody component of the player
    private Animator myAnimator;                    //The animator gameobject

    public Rigidbody2D Enemy;                       //The rigidbody component of the enemy
    private PlayerStats stats;                      //The player stat  for when you win

    public float original;                          //the starting value of the enemy health
    [SerializeField]
    private float speed;                            //The speed multiplier for the players movement
    private bool canJump = false;                   //Determines if the player is allowed to jump
    private bool LookRight = true;                  //bool to see which way the player is looking
    private bool canMove = true;                    //bool for disabling the movement fo the player
    private bool canRefill = false;                 //bool that determines whether the stamina can refill
    private bool canBlock = true;
   
    /*
    *  Attack speed coldown depends on the player attack speed
    */
    public static float attackSpeedCooldown = 0;
    private float blockCoolDown;


    //  Stats for the player combat movesets
    public bool kicked;

    public static bool kick;
    public static bool attack;
    public static bool block;
    public static bool push;

    public int pushCount;

    public float dashCoolDownD;
    public float dashCoolDownA;
    public int dashCountD;
    public int dashCountA;
    public bool canDashD;
    public bool canDashA;

    public bool knockBack;

    public float knockBackTimer;
    public float dashTimerD;
    public float dashTimerA;
    public bool dashD;
    public bool dashA;
    public static int winCount;

    //potion boosts still waiting for their cool down
    private int strengthBoosts;
    private int defenceBoosts;
    private int agilityBoosts;

    // Use this for initialization
    void Start()
    {
        //getting the reference for the player stats
        stats = GameObject.Find("Player").GetComponent<PlayerStats>();

        //getting the rigidbody component and their animator component
        Player = GetComponent<Rigidbody2D>();
        myAnimator = GetComponent<Animator>();

        /*
         * Setting the attack cooldown from the current weapon the player has.
         * Half the weapon speed works for an average attacking speed cooldwon.
         */
        attackSpeedCooldown = stats.getWeapon().attackSpeed * 0.5f;
        Debug.Log(attackSpeedCooldown);

        blockCoolDown = 3;

        dashCoolDownD = 0.2f;
        dashCoolDownA = 0.2f;
        knockBackTimer = 0.5f;
        dashTimerD = 0.5f;
        dashTimerA = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        // GetAxis is smoothed, so horizontal eases between -1 and 1 rather than jumping, and the
        // movement, flip and dash calls below all read this same value.
        float horizontal = Input.GetAxis("Horizontal");
        float vertical = Input.GetAxis("Vertical");
        // Copied before Block runs this frame, so a kick from the enemy is seen by the block logic
        // in the same frame it is flagged.
        kicked = EnemyAI.isEnemyKicking;

        //method calls for the player movement and all the combat moves
        Movement(horizontal);
        // Flipping negates localScale.x, so LookRight must stay in step with the sprite; the
        // knockback direction below depends on it.
        FlipPlayer(horizontal);
        RotatePlayerZaxis(horizontal);
        Attack();
        Block();
        Jump();
        Kick();
        Push();
        Drink();
        Dash(horizontal);
        EnemyPushCheck();
        EnemyDeadCheck();
        PlayerDeadCheck();

        /*
         * takes into account all the dash cool down timers and whether dash objects are 
         * true or false
         */
        if (canDashD)
        {
            dashCoolDownD -= Time.deltaTime;
        }

        if (canDashA)
        {
            dashCoolDownA -= Time.deltaTime;
        }

        /*
         *  If dash is true, then the player will go forward in the desired direction
         */
        if (dashD == true)
        {
            dashTimerD -= Time.deltaTime;
            // The force is re-applied every frame for the 0.5 second dash, so the total push
            // depends on frame rate.
            Player.AddForce(new Vector2(350f, Player.velocity.y * 5f));
            // The timer is reset to 0.5 here so the next dash starts with a full duration.
            if (dashTimerD <= 0)
            {
                dashD = false;
                dashTimerD = .5f;
            }
        }
        /*
           *  If dash is true, then the player will go forward in the desired direction
           */
        if (dashA == true)
        {
            dashTimerA -= Time.deltaTime;
            Player.AddForce(new Vector2(-350f, Player.velocity.y * 5f));
            if (dashTimerA <= 0)
            {
                dashA = false;
                dashTimerA = .5f;
            }
        }

        /*
         * If the player is knocked back then they will be pushed back
         */
        if (knockBack == true)
        {
            myAnimator.SetBool("knockBack", true);
            knockBackTimer -= Time.deltaTime;
            if (!LookRight)
            {
                Player.AddForce(new Vector2(250f, 10f));
            }
            else
            {
                Player.AddForce(new Vector2(-250f, 10f));
            }
            // Like the dash, the timer is refilled to 0.5 when it runs out so the next knockback
            // lasts as long.
            if (knockBackTimer <= 0)
            {
                knockBackTimer = .5f;
                myAnimator.SetBool("knockBack", false);
                knockBack = false;
            }
        }
    }

    //Method call for the player death
    private void PlayerDeadCheck()
    {
        // Once dead, these flags are cleared every frame, but Kick and the block key release can
        // set canMove and canRefill again in the same frame before this check runs.
        if(stats.isPlayerDead())
        {
            myAnimator.SetBool("death", true);
            canMove = false;
            canJump = false;
            canBlock = false;
            canRefill = false;
            canDashA = false;
            canDashD = false;

        }
    }

    //Method call to signal the enemy is dead
    private void EnemyDeadCheck()
    {
        if (EnemyAI.isEnemyDead)
        {
            myAnimator.SetBool("victory", true);
        }
        else
        {
            myAnimator.SetBool("victory", false);
        }
    }

    //Method call to signal the enemy is pushing the player
    private void EnemyPushCheck()
    {
        // This sets knockBack on every frame the enemy's flag stays set, so the knockback timer
        // only starts to finish after the push flag clears.
        if (EnemyAI.isEnemyPushing == true)
        {
            knockBack = true;
            Debug.Log("Getting Pushed");
        }
    }

    //Method call to dash left or right
    private void Dash(float horizontal)
    {
        //dashing right
        if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            canDashD = true;
            dashCountD++;
            Debug.Log(dashCountD);
            //this is for a double tap, checks for the stamina to do the dash
            if (dashCoolDownD >= 0f && dashCountD >= 2 && PlayerStats.stamina >= 2.5)
            {
                //using the stamina and activating the dash
                PlayerStats.stamina -= 2.5f;
                dashD = true;
            }
            // this is for a single tap, resets the timers and checks for the dash
            if (dashCoolDownD <= 0f || dashCountD >= 2)
            {
                dashCoolDownD = .5f;
                dashCountD = 0;
                canDashD = false;
            }
        }

        //dashing left
        if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            canDashA = true;
            dashCountA++;
            Debug.Log(dashCountA);
            //this is for a double tap, checks for the stamina to do the dash
            if (dashCoolDownA >= 0f && dashCountA >= 2 && PlayerStats.stamina >= 2.5)
            {
                // using the stamina and activating the dash
                PlayerStats.stamina -= 2.5f;
                dashA = true;
            }
            if (dashCoolDownA <= 0f || dashCountA >= 2)
            {
                //this is for a single tap, resets the timers and checks for the dash
                dashCoolDownA = .5f;
                dashCountA = 0;
                canDashA = false;
            }
        }
    }

    //Method call for movement left and right
    private void Movement(float horizontal)
    {
        if (canMove)
        {
            // Speed replaces the horizontal velocity outright, so any dash or knockback force
            // mostly affects the frame it is applied in.
            Player.velocity = new Vector2(speed * horizontal, Player.velocity.y);
            myAnimator.SetFloat("speed", Mathf.Abs(horizontal));
        }
    }

    //Method call to attack depending on the weapon the player has
    private void Attack()
    {
        // The cooldown keeps falling without a floor; the check below only needs it to be at or
        // below 0.
        attackSpeedCooldown -= Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Space) && attackSpeedCooldown <= 0f)
        {
            // A weapon with attackSpeed 2 gives one attack per second, since the cooldown is 2 ×
            // 0.5 = 1.
            attackSpeedCooldown = stats.getWeapon().attackSpeed * 0.5f;
            // The static flags stay true for one frame only, so other scripts must read them in
            // the same frame.
            attack = true;
            myAnimator.SetBool("attack", true);
        }
        else
        {
            attack = false;
            myAnimator.SetBool("attack", false);
        }
    }

    //Method call to kick 
    private void Kick()
    {
        //if enough stamina then kick
        if (Input.GetKeyDown(KeyCode.W) && PlayerStats.stamina >= 1f)
        {
            PlayerStats.stamina--;
            canMove = false;
            kick = true;
            myAnimator.SetBool("kick", true);
        }
        else
        {
            // Every frame without a kick frees movement again, so a kick only locks movement for
            // the frame it starts.
            canMove = true;
            kick = false;
            myAnimator.SetBool("kick", false);
        }
    }

    //method call to push the enemy if enough stamina
    private void Push()
    {
        if (Input.GetKeyDown(KeyCode.Q) && PlayerStats.stamina >= 1f)
        {
            PlayerStats.stamina--;
            myAnimator.SetBool("push", true);
            push = true;
        }
        else
        {
            myAnimator.SetBool("push", false);
            push = false;
        }
    }

    //Method call to block the enemies attack
    private void Block()
    {
        //if all the conditions are met, start blocking
        if (canBlock && Input.GetKey(KeyCode.E) && PlayerStats.stamina > 0)
        {
            block = true;

            /*
             * if you get kicked whilst blocking then that will reduce the stamina and break the block
             */
            if (kicked == true)
            {
                // A kick while blocking costs 3 stamina, clamped at 0, and the kicked handling
                // below also sets blockCoolDown to 0.
                PlayerStats.stamina -= 3f;
                if (PlayerStats.stamina < 0f)
                {
                    PlayerStats.stamina = 0f;
                }
                block = false;
            }

            Debug.Log("blocking");
            myAnimator.SetBool("block", true);
            Player.velocity = new Vector2(0, 0);
            canMove = false;
            canRefill = false;
            blockCoolDown -= Time.deltaTime;
            PlayerStats.stamina -= 2 * Time.deltaTime;

        }

        //if the block cool down is depleted whilst you are blocking, then you cannot block and only refill the stamina
        if (blockCoolDown < 0f || PlayerStats.stamina <= 0f)
        {
            block = false;
            canRefill = true;
            canBlock = false;
        }

        if (!canBlock)
        {
            Debug.Log("filling");
            block = false;
            myAnimator.SetBool("block", false);
            // While locked out, the recovery here and the canRefill recovery below both add, so
            // the budget can refill at twice the normal rate.
            blockCoolDown += Time.deltaTime;
        }

        if (blockCoolDown > 3f)
        {
            Debug.Log("true");
            canBlock = true;
        }

        if (Input.GetKeyUp(KeyCode.E))
        {
            block = false;
            Debug.Log("KeyOff");
            myAnimator.SetBool("block", false);
            canMove = true;
            canRefill = true;
        }

        if (kicked == true)
        {
            block = false;
            Debug.Log("KeyOff");
            myAnimator.SetBool("block", false);
            canMove = true;
            canRefill = true;
            blockCoolDown = 0f;
        }

        if (canRefill)
        {
            if (blockCoolDown < 3f)
            {
                blockCoolDown += Time.deltaTime;
            }
        }
    }

    //Method call to jump
    private void Jump()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow) && canJump)
        {
            canJump = false;
            // canJump is set back to true only by touching a collider tagged "ground", which
            // prevents jumping again in mid-air.
            Player.AddForce(new Vector2(0, 300f));
        }
    }

    //Method call to flip the player depending on which one looks right
    private void FlipPlayer(float horizontal)
    {
        if (horizontal > 0 && !LookRight || horizontal < 0 && LookRight)
        {
            LookRight = !LookRight;
            Vector3 temp = transform.localScale;
            temp.x *= -1;
            transform.localScale = temp;
        }

    }

    //Method call to check between the rotation of the player
    private void RotatePlayerZaxis(float horizonal)
    {
        Vector3 rotation = gameObject.transform.rotation.eulerAngles;
        Vector2 pos = transform.localPosition;
        //eulerAngles run from 0 to 360, so a tilt to the left is read as a negative angle here
        if (rotation.z > 180)
        {
            rotation.z -= 360;
        }

        //this is to check where the player is within the screen for if they fall over
        if (pos.x < -4f || pos.x > 5f)
        {
            transform.localRotation = Quaternion.Euler(0, 0, 0f);
        }
        else
        {
            //check for rotation right
            if (rotation.z > 90)
            {
                // Mathf.Clamp(0, 0, 0) is always 0.
                rotation.z = Mathf.Clamp(0, 0, 0);
                transform.rotation = Quaternion.Euler(rotation);
            }

            //check for rotation left
            if (rotation.z < -90)
            {
                rotation.z = Mathf.Clamp(0, 0, 0);
                transform.rotation = Quaternion.Euler(rotation);
            }
        }
    }

    //method call to drink potions to reset the health or to boost different parameters for the player
    private void Drink()
    {
        //boosting strength
        if (Input.GetKeyDown(KeyCode.Alpha1) && PlayerStats.strengthPotions >= 1)
        {
            boostStrength();
            PlayerStats.strengthPotions--;
            myAnimator.SetBool("drink", true);
        }
        //boosting agility
        else if (Input.GetKeyDown(KeyCode.Alpha2) && PlayerStats.agilityPotions >= 1)
        {
            boostAgility();
            PlayerStats.agilityPotions--;
            myAnimator.SetBool("drink", true);
        }
        //boosting defense
        else if (Input.GetKeyDown(KeyCode.Alpha3) && PlayerStats.defensePotions >= 1)
        {
            boostDefence();
            PlayerStats.defensePotions--;
            myAnimator.SetBool("drink", true);
        }
        //reseting health
        else if (Input.GetKeyDown(KeyCode.Alpha4) && PlayerStats.healthPotions >= 1)
        {
            // Heals half of maxHealth, capped at maxHealth: with a max of 100 and 70 current
            // health, the result is 100, not 120.
            PlayerStats.curHealth = PlayerStats.curHealth + (int)(PlayerStats.maxHealth * 0.50);
            if (PlayerStats.curHealth > PlayerStats.maxHealth)
            {
                PlayerStats.curHealth = PlayerStats.maxHealth;
            }
            PlayerStats.healthPotions--;
            myAnimator.SetBool("drink", true);
        }
        else
        {
            myAnimator.SetBool("drink", false);
        }
    }

    /*
     * these are the reset methods for the stats of the player, id the player drinks potion, it will only boost the 
     * stat for a period of time
     */
    private void boostStrength()
    {
        // Each boost undoes itself after 150 seconds by Invoke, or in OnDestroy if the arena ends
        // first; the boosts stack and each one is removed on its own timer.
        PlayerStats.strength = PlayerStats.strength + 15;
        strengthBoosts++;
        Invoke("StrengthBoostCoolDown", 150f);
    }

    private void boostDefence()
    {
        PlayerStats.defense = PlayerStats.defense + 15;
        defenceBoosts++;
        Invoke("DefenceBoostCoolDown", 150f);
    }

    private void boostAgility()
    {
        PlayerStats.agility = PlayerStats.agility + 15;
        agilityBoosts++;
        Invoke("AgilityBoostCoolDown", 150f);
    }

    private void StrengthBoostCoolDown()
    {
        PlayerStats.strength = PlayerStats.strength - 15;
        strengthBoosts--;
    }

    private void DefenceBoostCoolDown()
    {
        PlayerStats.defense = PlayerStats.defense - 15;
        defenceBoosts--;
    }

    private void AgilityBoostCoolDown()
    {
        PlayerStats.agility = PlayerStats.agility - 15;
        agilityBoosts--;
    }

    //the pending cool downs are cancelled with this object, so their boosts are taken off here
    private void OnDestroy()
    {
        PlayerStats.strength = PlayerStats.strength - 15 * strengthBoosts;
        PlayerStats.defense = PlayerStats.defense - 15 * defenceBoosts;
        PlayerStats.agility = PlayerStats.agility - 15 * agilityBoosts;
    }

    //Method call which determines whether the method was in contact with the ground object
    private void OnCollisionEnter2D(Collision2D coll)
    {
        // The tag check is case-sensitive and must match "ground" exactly.
        if (coll.gameObject.tag == "ground")
        {
            canJump = true;
        }
    }


}
