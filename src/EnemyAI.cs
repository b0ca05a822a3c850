/*
 * Drives a 2D arena opponent. Start rolls health and timing, caches the player and this object's
 * own components, then wires a tree of decision and action nodes out of this class's methods. Each
 * frame, Update copies the player's input flags from ArenaCombatControl and PlayerStats, ticks the
 * cooldowns, applies push knockback and searches the tree. In that tree the d_ methods pick a
 * branch, and the a_ methods set animator parameters, move the body or spawn a banana. Actions
 * share the cooldown fields, the animator and the static LookRight flag. Defeat feeds
 * ArenaCombatControl.winCount, which scales later health and damage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

// Main script that contains the enemy logic, behaviours and actions.

public class EnemyAI : MonoBehaviour {
    
    /// <summary>
    /// Created in Start before BuildDecisionTree attaches its decision and children; it is searched
    /// from Update.
    /// </summary>
    public DecisionTree root;

    /// <summary>
    /// Units per second passed to MoveTowards in the two movement actions.
    /// </summary>
    private float speed = 2f;

    /// <summary>
    /// Cached in Start from the object tagged Player; every range check measures against it.
    /// </summary>
    private Transform target;

    public GameObject bananaPrefab;

    private Rigidbody2D Player;

    private Rigidbody2D Enemy;

    private Animator myAnimator;

    //floats and ints for enemy stats.
    public float enemyHealth;
    /// <summary>
    /// Starting health from setEnemyHp; d_isHpLow uses it for the half-health threshold, the potion
    /// heal and the heal cap.
    /// </summary>
    public float original;

    //floats and ints for player stats.
    public float playerHealth;
    /// <summary>
    /// Player health read in Start; d_isPlayerHpLow compares the live value against 20% of it.
    /// </summary>
    public float playerHealthOriginal;

    //Cooldown timers
    private bool set;
    /// <summary>
    /// Value coolDown is reset to after each attack. It is rolled once in Start, so an enemy keeps
    /// the same attack rhythm for its whole lifetime.
    /// </summary>
    private float attackSpeed;
    private float randomSpeed;
    /// <summary>
    /// Counts Space presses within the current aggression window; more than 7 makes
    /// d_isPlayerAggresive report aggression.
    /// </summary>
    private float spaceBarCounter;
    /// <summary>
    /// Counts down every frame and can go negative; a_attack only fires when it is at or below
    /// zero.
    /// </summary>
    private float coolDown;
    /// <summary>
    /// Set by most actions; while true, Update searches the tree only every searchDelay seconds
    /// instead of every frame.
    /// </summary>
    private bool actionDelay;
    private float searchDelay = 0.2f;
    private float searchCoolDown = 0f;
    /// <summary>
    /// Static, so these flags are shared by every EnemyAI instance and readable without a
    /// reference. d_inAttackRange clears the kicking and pushing flags at the start of each search.
    /// </summary>
    public static bool isEnemyKicking;
    public static bool isEnemyPushing;
    public static bool isEnemyDead;
    private float kickCoolDown;
    private float kickTimer;
    private float aggressiveTimer;
    private bool aggressiveCheck;
    private bool isAggressive;
    private bool isPlayerAttacking;
    private bool isPlayerBlocking;
    private bool isPlayerKicking;
    private bool isPlayerPushing;
    private float playerPushingTimer; // The time you need to be in front of the player to be knockedback.
    private float throwCoolDown;
    private float throwTimer;
    /// <summary>
    /// Set by getPushed after two knockback frames. Update then counts playerPushingTimer down and
    /// calls JumpPlayer when it expires: 2 s the first time, 1.5 s after that.
    /// </summary>
    private bool canJump;
    /// <summary>
    /// Counts frames, not presses: getPushed adds one on every frame the player is pushing within
    /// range.
    /// </summary>
    private int playerPushingCounter;

    /// <summary>
    /// Shared gate for the three weighted random actions; when any of them fires, all of them wait
    /// randomAction seconds.
    /// </summary>
    private float randomActionCoolDown;
    private float randomAction;
    private float randomActionSpeed;

    private int healthPotion;
    /// <summary>
    /// Overwritten on every getDamageOutput call, so values set in the Inspector are replaced.
    /// </summary>
    public int enemyMax;
    public int enemyMin;

    /// <summary>
    /// Order matters: components and the player are cached and root is created before
    /// BuildDecisionTree assigns root's decision and children.
    /// </summary>
    void Start () {

        healthPotion = 1; //One health potion per round

        throwTimer = 2f;
        throwCoolDown = 1f;

        playerPushingTimer = 2f;

        aggressiveTimer = 3f;

        kickTimer = 5f;

        //The enemy will randomly perform actions 75% the time approx every 1 second.
        randomSpeed = UnityEngine.Random.Range(0f, 1f);
        // Range(float, float) includes both ends, so the attack cooldown is anywhere from 0 to 1
        // s; at 0, a_attack can fire on every search.
        attackSpeed = randomSpeed;

        randomActionSpeed = UnityEngine.Random.Range(0f, 2f);
        // Cooldown between weighted random actions, between 0 and 2 s for this enemy.
        randomAction = randomActionSpeed;

        // winCount must already hold the current streak, because setEnemyHp reads it here.
        setEnemyHp(); // Function to set hp depending on the number of wins.
        playerHealth = PlayerStats.getHealth();
        playerHealthOriginal = playerHealth;

        isEnemyDead = false;
        root = new DecisionTree();

        // Requires an object tagged Player that has a Rigidbody2D; if none exists,
        // FindGameObjectWithTag returns null and reading .transform throws.
        target = GameObject.FindGameObjectWithTag("Player").transform;
        Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>();
        myAnimator = GetComponent<Animator>();
        Enemy = GetComponent<Rigidbody2D>();

        BuildDecisionTree();

    } // Initializes all values.
    


    /// <summary>
    /// Static, so all enemies share one facing flag. Only a_moveToPlayer updates it, and the
    /// knockback and jump forces read it to pick a side.
    /// </summary>
    public static bool LookRight = true;


    /// <summary>
    /// The player-state reads come first so that the decisions in this frame's search see current
    /// input.
    /// </summary>
    void Update () {

        AggressiveCoolDown();

        BlockCheck();

        AttackCheck();

        KickCheck();

        PushCheck();

        HpCheck();

        getPushed();


        // These timers keep falling below zero while idle; the checks use <= 0, so after a long
        // idle the action is ready at once.
        throwCoolDown -= Time.deltaTime;

        //Timers to slow down enemy actions.
        coolDown -= Time.deltaTime;
        kickCoolDown -= Time.deltaTime;
        randomActionCoolDown -= Time.deltaTime;
        

        if (canJump)
        {
            playerPushingTimer -= Time.deltaTime;
            if (playerPushingTimer <= 0f)
            {
                JumpPlayer();
                playerPushingTimer = 1.5f;
                canJump = false;
            }
            
        }

        // Nothing in this class sets actionDelay back to false except the else branch, where it is
        // already false. So after the first action that sets it, every later search, movement
        // included, runs at most once per 0.2 s.
        if (actionDelay == true)
        {
            searchCoolDown -= Time.deltaTime;
            if (searchCoolDown <= 0f)
            {

                searchCoolDown = searchDelay;
                root.search();
            }
        } else
        {
            root.search();
            actionDelay = false;
        }
        

    } // Every frame bool and timers will be checked.

    /// <summary>
    /// Up to two wins, the integer Range(20, 40) gives 20 to 39. Example with winCount 5: 5/1.1 =
    /// 4.54, plus 1 = 5.54, truncated to 5, so Range(75, 100) yields 75 to 99.
    /// </summary>
    public void setEnemyHp()
    {
        if (ArenaCombatControl.winCount <= 2)
        { 
            enemyHealth = UnityEngine.Random.Range(20, 40);
            original = enemyHealth;
        }
        else
        {
            enemyHealth = UnityEngine.Random.Range(15 * (int)((ArenaCombatControl.winCount /1.1f) + 1), 20 * (int)((ArenaCombatControl.winCount / 1.1f) + 1));
            original = enemyHealth;
        }
    } // Initialize enemy health based on player's current winning streak.

    /// <summary>
    /// Runs every frame in which ArenaCombatControl.push holds and the player is within 2.5 units,
    /// so the 500-unit force and the counter increment apply once per such frame.
    /// </summary>
    public void getPushed()
    {
       if (Vector3.Distance(transform.position, target.position) < 2.5f && isPlayerPushing == true)
       {
            myAnimator.SetBool("knockBack", true);
            myAnimator.SetBool("kick", false);
            myAnimator.SetBool("attack", false);
            myAnimator.SetBool("block", false);
            playerPushingCounter++;
            Invoke("StopKnockAnimation", 0.5f);

            // The force pushes opposite to the facing flag: a right-facing enemy is pushed left.
            if (LookRight)
            {
                Enemy.AddForce(new Vector2(-500, 0));
            }
            if (!LookRight)
            {
                Enemy.AddForce(new Vector2(500, 0));
            }
            // Two in-range push frames arm canJump; Update then waits on playerPushingTimer before
            // the jump.
            if (playerPushingCounter >= 2)
            {
                playerPushingCounter = 0;
                canJump = true;
            }

       }   
    } // Get pushed back if player uses push.

    /// <summary>
    /// Called by name through Invoke, so renaming this method stops the knockback animation from
    /// being cleared.
    /// </summary>
    public void StopKnockAnimation() { myAnimator.SetBool("knockBack", false); } 

    /// <summary>
    /// When the timer expires with the player 6 or more units away, no force is applied, but Update
    /// still clears canJump.
    /// </summary>
    public void JumpPlayer()
    {
        if (Vector3.Distance(transform.position, target.position) < 6f)
        {
            if (LookRight)
            {
                Enemy.AddForce(new Vector2(200, 1000));
            }
            if (!LookRight)
            {
                Enemy.AddForce(new Vector2(-200, 1000));
            }
        }
    } // If too close bot will jump over the player.

    /// <summary>
    /// The window only counts down after a Space press. When it runs out, the count clears and the
    /// window restarts at 5 s; the first window, set in Start, lasts 3 s. a_push also resets both.
    /// </summary>
    public void AggressiveCoolDown()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            spaceBarCounter++;
            aggressiveCheck = true;
        }

        if (aggressiveCheck)
        {
            aggressiveTimer -= Time.deltaTime;
        }
        if (aggressiveTimer <= 0)
        {
            aggressiveCheck = false;
            spaceBarCounter = 0;
            aggressiveTimer = 5f;
        }

    } // Looks at how fast the player is pressing space, therefore he's aggressive. 

    /// <summary>
    /// Clearing the kick animation whenever the player is not blocking means a kick animation only
    /// persists while the player blocks.
    /// </summary>
    public void BlockCheck()
    {

        isPlayerBlocking = ArenaCombatControl.block;

        if(isPlayerBlocking == true)
        {
            //cease animation after block is false.
        } else
        {
            myAnimator.SetBool("kick", false);
        }
    } // Looks if player is blocking.

    public void AttackCheck()
    {
        isPlayerAttacking = ArenaCombatControl.attack;
    } // Looks if player is attacking.

    public void KickCheck()
    {

        isPlayerKicking = ArenaCombatControl.kick;

    } // Looks if the player is kicking.

    public void HpCheck()
    {
        playerHealth = PlayerStats.curHealth;
    } // Reads the current player health.

    public void PushCheck()
    {
        isPlayerPushing = ArenaCombatControl.push;
    } // Looks if player is pushing.

    /// <summary>
    /// Every hit that leaves health at or below zero bumps winCount and schedules ExitArena at 2.4
    /// s and EnemyDeath at 2.5 s, so isEnemyDead is cleared just before the object is destroyed.
    /// </summary>
    public void Damage(int amount) // Called when player hurts enemy.
    {
        enemyHealth = enemyHealth - amount;
        if (enemyHealth <= 0)
        {
            enemyHealth = 0;
            ArenaCombatControl.winCount++;
            isEnemyDead = true;
            myAnimator.SetBool("death", true);
            Enemy.velocity = Vector2.zero;
            Invoke("EnemyDeath", 2.5f);
            Invoke("ExitArena", 2.4f);
        }
    } 

    public void EnemyDeath() 
    {
        Destroy(gameObject);
    } 

    public void ExitArena()
    {
        isEnemyDead = false;
    }

    /// <summary>
    /// Integer Range excludes the max. Example with winCount 4: max = 6 + 5 = 11 and min = 1 + 4 =
    /// 5, so damage is 5 to 10; with no wins it is 1 to 5.
    /// </summary>
    public int getDamageOutput()
    {

        enemyMax = 6 + (int)(ArenaCombatControl.winCount * 1.25f);
        enemyMin = 1 + (int)(ArenaCombatControl.winCount * 1.1f);
        int finalDamageOut = UnityEngine.Random.Range(enemyMin, enemyMax);
        Debug.Log(finalDamageOut);
        
        return finalDamageOut;
    } // The enemy gets stronger depending on how many won in a row.

    // Decision Tree starts here.
    public bool d_isPlayerAttacking() 
    {
        if (isPlayerAttacking == true)
        {
            return true;
        } else
        {
            return false;
        }
    } // Decision.

    public bool d_isPlayerKicking()
    {
        if (isPlayerKicking == true)
        {
            return true;
        }
        else
        {
            return false;
        }
    } // Decision.

    /// <summary>
    /// Besides answering, this resets the enemy's kick and push flags and the drink animation on
    /// every search. It returns true only for 1 &lt; distance &lt; 1.5, where the walk animation is
    /// stopped.
    /// </summary>
    public bool d_inAttackRange()
    {
        isEnemyKicking = false;
        isEnemyPushing = false;
        myAnimator.SetBool("drink", false);

        if (Vector3.Distance(transform.position, target.position) < 1.5f && Vector3.Distance(transform.position, target.position) > 1f)
        {

            myAnimator.SetFloat("speed", 0f);

            return true;
        }
        else
        {
            //Make sure these animations reset during the search. This takes care of faulty animations.
            myAnimator.SetBool("kick", false);
            myAnimator.SetBool("attack", false);
            myAnimator.SetBool("block", false);
            myAnimator.SetBool("push", false);
            return false;
        }
    } // Decision.

    /// <summary>
    /// Returns false when the player is under 1 unit away (and starts the walk animation), true
    /// otherwise.
    /// </summary>
    public bool d_isPlayerTooClose()
    {

        if (Vector3.Distance(transform.position, target.position) < 1)
        {

            myAnimator.SetFloat("speed", 1f);
            return false;
        }
        else
        {

            return true;
        }
    } // Decision.

    /// <summary>
    /// True only between 7.5 and 12 units; beyond 12 it is false as well.
    /// </summary>
    public bool d_isPlayerTooFar()
    {
        if (Vector3.Distance(transform.position, target.position) > 7.5f && Vector3.Distance(transform.position, target.position) < 12)
        {
            return true;
        }
        else
        {
            return false;
        }
    } // Decision.

    /// <summary>
    /// Needs at least 8 Space presses before the aggression window expires.
    /// </summary>
    public bool d_isPlayerAggresive()
    {
        if (spaceBarCounter > 7f && aggressiveTimer > 0)
        {
            isAggressive = true;
            return true;
            //Treat player as aggressive;
        }
        else
        {
            isAggressive = false;
            return false;
            //Treat player as passive;
        }
    } // Decision.

    public bool d_isPlayerBlocking()
    {

        if (isPlayerBlocking == true)
        {
            return true;
        }
        else {
            return false;
        }
    } // Decision.

    /// <summary>
    /// Example: a starting health of 100 makes this true once current health drops below 20.
    /// </summary>
    public bool d_isPlayerHpLow()
    {
        if (playerHealthOriginal * 0.2f > playerHealth) //Logic is flipped
        {

            return true;
        }
        else
        {

            return false;
        }
    } // Decison.

    /// <summary>
    /// Drinking happens inside the decision: below half health with a potion left, it heals half of
    /// original and spends the potion. Example: original 30 and health 14 gives 15 &gt; 14, so
    /// health becomes 29, capped at 30. It returns true even after healing, and keeps returning
    /// true while below half once the potion is gone.
    /// </summary>
    public bool d_isHpLow()
    {
        myAnimator.SetBool("drink", false);
        if (original * 0.5f > enemyHealth) 
        {

            if (healthPotion >= 1)
            {
                myAnimator.SetBool("drink", true);
                enemyHealth += (int)(original * 0.5);

                if (enemyHealth > original)
                {
                    enemyHealth = original;
                }
                healthPotion -= 1;

            }
            return true;
        }
        else
        {

            return false;
        }
    } // Decision.

    /// <summary>
    /// Integer Range(1, 4) gives 1, 2 or 3, so this returns true two times in three.
    /// </summary>
    public bool d_randomDecision75()
    {
        //Helps set a response to a loop, determined by if random return.
        int answer = UnityEngine.Random.Range(1, 4);
        if (answer == 1)
        {
            return false;
        }
        else
        {
            return true;
        }
 
    } // Decision.

    // Decison Tree branches end.

    public void a_attack() // Attack Action.
    {
        // The walk animation stops either way. Velocity is zeroed only when an attack fires; while
        // on cooldown the attack flag is cleared instead.
        actionDelay = true;
        myAnimator.SetFloat("speed", 0f);
        if (coolDown <= 0)
        {

            coolDown = attackSpeed;

            myAnimator.SetBool("attack", true);

            Enemy.velocity = Vector2.zero;

        }
        else
        {
            //Make sure these animations reset during the search. This takes care of faulty animations.
            myAnimator.SetBool("attack", false);
        }

    } // Actions.

    public void a_jumpOverPlayer()
    {
        actionDelay = true;
        if (LookRight)
        {
            Enemy.AddForce(new Vector2(100, 1000));
        }
        if (!LookRight)
        {
            Enemy.AddForce(new Vector2(-100, 1000));
        }

    } // Action.

    /// <summary>
    /// Resetting spaceBarCounter and aggressiveTimer ends the player's current aggression streak.
    /// isEnemyPushing turns true 0.1 s later through Invoke by name and is cleared at the next
    /// d_inAttackRange.
    /// </summary>
    public void a_push()
    {
        actionDelay = true;
        aggressiveTimer = 5;
        spaceBarCounter = 0;
        myAnimator.SetBool("push", true);
        Invoke("enemyPushing", 0.1f);

    } // Action.

    public void enemyPushing()
    {
        isEnemyPushing = true;
    }

    /// <summary>
    /// No cooldown check and no actionDelay, so the attack animation is set on every search that
    /// reaches this leaf.
    /// </summary>
    public void a_superAttack()
    {
        myAnimator.SetFloat("speed", 0f);
        Debug.Log("SUPER!!!!");
        myAnimator.SetBool("attack", true);


    } // Action.

    public void a_jumpBack()
    {
        actionDelay = true;
        if (LookRight)
        {
            Enemy.AddForce(new Vector2(-250, 500));
        }
        if (!LookRight)
        {
            Enemy.AddForce(new Vector2(250, 500));
        }

    } // Action.

    public void a_jump()
    {
        actionDelay = true;
        Enemy.AddForce(new Vector2(0, 500));

    } // Action.

    public void a_block()
    {
        actionDelay = true;
        myAnimator.SetBool("attack", false);

        myAnimator.SetBool("block", true);

        Enemy.velocity = Vector2.zero;

    } // Action.

    /// <summary>
    /// While on cooldown (5 s, from kickTimer), the kick is swapped for the attack animation, and
    /// coolDown is not touched.
    /// </summary>
    public void a_kick()
    {
        actionDelay = true;
        if (kickCoolDown <= 0)
        {
            isEnemyKicking = true;
            kickCoolDown = kickTimer;
            myAnimator.SetBool("kick", true);
            Enemy.velocity = Vector2.zero;

        } else
        {
            myAnimator.SetBool("kick", false);
            myAnimator.SetBool("attack", true);
        }

    } // Action.

    /// <summary>
    /// throwTimer resets the cooldown to 2 s; the first throw can happen 1 s after Start.
    /// </summary>
    public void a_throw()
    {

        actionDelay = true;
        myAnimator.SetFloat("speed", 0f);

        if (throwCoolDown <= 0)
        {

            throwCoolDown = throwTimer; //Timer for the throw.

            myAnimator.SetBool("throw", true);

            // The banana spawns 0.2 s after the animation starts, via Invoke by name.
            Invoke("bananaToss", 0.2f);
        } else
        {
            myAnimator.SetBool("throw", false);
        }
    } // Action. Throw a banana.

    public void bananaToss()
    {
        // The (0.5, 0.5) offset is rotated by the enemy's current rotation, so the spawn point
        // follows its facing.
        Vector3 direction = transform.rotation * new Vector3(0.5f, 0.5f, 0);

        Instantiate(bananaPrefab, transform.position+ direction, transform.rotation);

        myAnimator.SetBool("throw", false);

    } // Called after a short delay to sync.

    public void a_AttackOrRandom() //Only cycles from attack to random.
    {

        // Integer Range(1, 3) yields 1 or 2, each half the time.
        int decision = UnityEngine.Random.Range(1, 3);
        
        actionDelay = true;
        if (decision == 1)
        {
            a_attack();
        }
        if (decision == 2)
        {
            a_randomAction();
        }
      
    } // Action.

    public void a_randomAction() //Weighted version.
    {

        // decision runs from 0 to 499. The bands below cover 25, 99, 101, 75, 100 and 99 values,
        // so attack takes 200 of the 500 across two bands. While randomActionCoolDown is positive,
        // the call does nothing.
        int decision = UnityEngine.Random.Range(0, 500);

        actionDelay = true;
        if (randomActionCoolDown <= 0)
        {
            randomActionCoolDown = randomAction;

            if (decision < 25) //5%
            {
                a_push();
            }
            if (decision > 25 && decision < 125) //20%
            {
                a_jumpOverPlayer();
            }
            if (decision > 225 && decision <= 300) //15%
            {
                a_jumpBack();
            }
            if (decision >= 125 && decision <= 225)//20%
            {
                a_attack();
            }
            if (decision > 300 && decision <= 400) //20%
            {
                a_kick();
            }
            if (decision > 400) //20%
            {
                a_attack();
            }
        }
        
    } // Action.

    public void a_randomBlock()
    {

        // Values 0 to 349: jump over takes 125 values, jump back 76, push 49 and block 99.
        int decision = UnityEngine.Random.Range(0, 350);

        actionDelay = true;
        if (randomActionCoolDown <= 0)
        {
            randomActionCoolDown = randomAction;

            if (decision < 125) //32%
            {
                a_jumpOverPlayer();
            }
            if (decision >= 125 && decision <= 200) //20%
            {
                a_jumpBack();
            }
            if ( decision > 200 && decision < 250) //12%
            {
                a_push();
            }
            if ( decision > 250) //35%
            {
                a_block();
            }
        }
        
    } // Action.

    public void a_randomAttack()
    {

        // Values 0 to 249: attack takes 125 values, kick 76 and throw 49; kick and throw still
        // apply their own cooldowns.
        int decision = UnityEngine.Random.Range(0, 250);

        actionDelay = true;
        if (randomActionCoolDown <= 0)
        {
            randomActionCoolDown = randomAction;

            if (decision < 125) //50%
            {
                a_attack();
            }
            if (decision >= 125 && decision <= 200) //25%
            {
                a_kick();
            }
            if (decision > 200)  //25%
            {
                a_throw();
            }
        }

    } // Action.

    public void a_disarmSheild()
    {

        actionDelay = true;

        // Range(0, 3) gives 0, 1 or 2: it kicks on 1 (one in three) and otherwise makes a weighted
        // attack roll.
        int decision = UnityEngine.Random.Range(0, 3);
          
            if (decision == 1)
            {
                a_kick();
            } else //66%
            {
                a_randomAttack();
            }
        
    } // Called if player blocks.

    /// <summary>
    /// Also sets the shared LookRight flag and turns the body toward the player.
    /// </summary>
    public void a_moveToPlayer() // Used for decision tree.
    {

        myAnimator.SetFloat("speed", 1f);
        transform.position = Vector2.MoveTowards(transform.position, target.position, this.speed * Time.deltaTime);

        // Equal x positions take this first branch and face left.
        if (target.position.x <= transform.position.x) //If the player is to the left of the enemy.
        {
            LookRight = false;
            transform.rotation = new Quaternion(0, 180f, 0, 0);
        }
        else if (target.position.x >= transform.position.x) //If the player is to the right of the enemy.
        {
            LookRight = true;
            transform.rotation = Quaternion.identity;
        }
        
    } // Action.

    public void a_moveFromPlayer()
    {

        myAnimator.SetFloat("speed", 1f);
        // A negative maxDistanceDelta makes MoveTowards step away from the target. This action
        // turns the body but leaves LookRight unchanged.
        transform.position = Vector2.MoveTowards(transform.position, target.position, -this.speed * Time.deltaTime);

        if (target.position.x <= transform.position.x) //If the player is to the left of the enemy.
        {
            transform.rotation = new Quaternion(0, 180f, 0, 0);
        }
        else if (target.position.x >= transform.position.x) //If the player is to the right of the enemy.
        {
            transform.rotation = Quaternion.identity;
        }
        
    } // Action.

    // Responses. Response Layer.
    public void BuildDecisionTree()
    {
        //Actions
        DecisionTree a_random = new DecisionTree(); a_random.setAction(a_randomAction);

        // Leaf nodes each wrap one a_ method, and inner nodes pair a d_ method with two children.
        // try_attack, a_AttackOrRand, a_disarmShield, hp_check and guard_attack_a_AttackOrRandom
        // each sit under more than one parent, so the same instance is reached by different paths.
        DecisionTree a_randBlock = new DecisionTree(); a_randBlock.setAction(a_randomBlock);

        DecisionTree a_random1 = new DecisionTree(); a_random1.setAction(a_randomAction);

        DecisionTree a_AttackOrRand = new DecisionTree(); a_AttackOrRand.setAction(a_AttackOrRandom);

        DecisionTree tryPush = new DecisionTree(); tryPush.setAction(a_push);

        DecisionTree aggresiveAttack = new DecisionTree(); aggresiveAttack.setAction(a_superAttack);

        DecisionTree try_kick = new DecisionTree();
        try_kick.setAction(a_kick);

        DecisionTree a_disarmShield = new DecisionTree();
        a_disarmShield.setAction(a_disarmSheild);

        DecisionTree jump_back = new DecisionTree();
        jump_back.setAction(a_jumpBack);

        DecisionTree draw_block = new DecisionTree();
        draw_block.setAction(a_block);

        DecisionTree a_getCloser = new DecisionTree();
        a_getCloser.setAction(a_moveToPlayer);

        DecisionTree try_attack = new DecisionTree();
        try_attack.setAction(a_attack);

        DecisionTree a_getFar = new DecisionTree();
        a_getFar.setAction(a_moveFromPlayer);

        DecisionTree jump_over = new DecisionTree();
        jump_over.setAction(a_jumpOverPlayer);

        DecisionTree try_throw = new DecisionTree();
        try_throw.setAction(a_throw);

        // Each guard node asks whether the player is blocking and chooses between disarming the
        // shield and another action.
        DecisionTree guard_push = new DecisionTree();
        guard_push.setDecision(d_isPlayerBlocking);
        guard_push.setLeft(a_disarmShield);
        guard_push.setRight(tryPush);

        DecisionTree guard_attack_a_AttackOrRandom = new DecisionTree();
        guard_attack_a_AttackOrRandom.setDecision(d_isPlayerBlocking);
        guard_attack_a_AttackOrRandom.setLeft(a_disarmShield);
        guard_attack_a_AttackOrRandom.setRight(a_AttackOrRand);

        DecisionTree canlow_attack_a_AttackOrRandom_guard1 = new DecisionTree();
        canlow_attack_a_AttackOrRandom_guard1.setDecision(d_isPlayerHpLow);
        canlow_attack_a_AttackOrRandom_guard1.setLeft(a_AttackOrRand);
        canlow_attack_a_AttackOrRandom_guard1.setRight(guard_attack_a_AttackOrRandom);

        DecisionTree canlow_super_guard1 = new DecisionTree();
        canlow_super_guard1.setDecision(d_isPlayerHpLow);
        canlow_super_guard1.setLeft(aggresiveAttack);
        canlow_super_guard1.setRight(guard_attack_a_AttackOrRandom);

        // hp_check runs d_isHpLow, so reaching this node may spend the potion before either child
        // is chosen.
        DecisionTree hp_check = new DecisionTree();
        hp_check.setDecision(d_isHpLow);
        hp_check.setLeft(canlow_attack_a_AttackOrRandom_guard1);
        hp_check.setRight(canlow_super_guard1);

        DecisionTree enemyTryBlock = new DecisionTree();
        enemyTryBlock.setDecision(d_isPlayerAttacking);
        enemyTryBlock.setLeft(a_randBlock);
        enemyTryBlock.setRight(hp_check);

        DecisionTree playerCanLow = new DecisionTree();
        playerCanLow.setDecision(d_isPlayerHpLow);
        playerCanLow.setLeft(try_attack);
        playerCanLow.setRight(guard_push);

        DecisionTree enemyBlock = new DecisionTree();
        enemyBlock.setDecision(d_isPlayerAttacking);
        enemyBlock.setLeft(a_randBlock);
        enemyBlock.setRight(hp_check);

        DecisionTree decisionAttackFifty = new DecisionTree();
        decisionAttackFifty.setDecision(d_randomDecision75);
        decisionAttackFifty.setLeft(playerCanLow);
        decisionAttackFifty.setRight(try_attack);

        DecisionTree KickFifty = new DecisionTree();
        KickFifty.setDecision(d_randomDecision75);
        KickFifty.setLeft(enemyBlock);
        KickFifty.setRight(a_AttackOrRand);

        DecisionTree attackOrRandomAction = new DecisionTree();
        attackOrRandomAction.setDecision(d_isPlayerAggresive);
        attackOrRandomAction.setLeft(decisionAttackFifty);
        attackOrRandomAction.setRight(KickFifty);


        // This distance layer chooses among backing off, throwing and closing in, depending on how
        // near the player is.
        DecisionTree move_in_or_out = new DecisionTree();
        move_in_or_out.setDecision(d_isPlayerTooFar);
        move_in_or_out.setLeft(try_throw);
        move_in_or_out.setRight(a_getCloser);


        DecisionTree playerMove_in_or_out = new DecisionTree();
        playerMove_in_or_out.setDecision(d_isPlayerTooClose);
        playerMove_in_or_out.setLeft(move_in_or_out);
        playerMove_in_or_out.setRight(a_getFar);

        //Root start.
        root.setDecision(d_inAttackRange);
        root.setLeft(attackOrRandomAction); //If false.
        root.setRight(playerMove_in_or_out); //If true.

    }
}
