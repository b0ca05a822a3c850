/*
 * Turns each frame's input into player actions: velocity and facing, a one-second attack cooldown,
 * blocking that freezes movement, and potion drinking that edits the static PlayerStats values.
 * Update calls these steps in a fixed order, and the canMove flag links block to Movement.
 * Per-stat counters track timed potion boosts so that OnDestroy can take back any that are still
 * running.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    private Rigidbody2D Player;
    private Animator myAnimator;

    private bool LookRight = true;
    [SerializeField]
    private float speed;

    /// <summary>
    /// Counts down every frame and keeps going below zero while idle; an attack is allowed at zero
    /// or less.
    /// </summary>
    private float attackSpeedCooldown;

    private bool canMove = true;

    //potion boosts still waiting for their cool down
    private int strengthBoosts;
    private int defenceBoosts;
    private int agilityBoosts;

    void Start()
    {
        Player = GetComponent<Rigidbody2D>();
        myAnimator = GetComponent<Animator>();
    }


    void Update()
    {
        float horizontal = Input.GetAxis("Horizontal");
        float vertical = Input.GetAxis("Vertical");

        // Movement runs before block, so on the frame E is pressed the velocity just set is then
        // zeroed.
        Movement(horizontal, vertical);
        FlipPlayer(horizontal);
        attack();
        block();
        Drink();
    }

    private void Movement(float horizontal, float vertical)
    {
        if (canMove == true)
        {
            // While blocking this is skipped, so neither the velocity nor the speed parameter is
            // set from input.
            Player.velocity = new Vector2(speed * horizontal, speed * vertical);
            myAnimator.SetFloat("speed", Mathf.Abs(horizontal) + Mathf.Abs(vertical));
        }
    }


    private void attack()
    {
        attackSpeedCooldown -= Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.Space) && attackSpeedCooldown <= 0)
        {
            // The attack flag is true only on the frame of the key press; every other frame resets
            // it to false.
            attackSpeedCooldown = 1;
            myAnimator.SetBool("attack", true);
        }
        else
        {
            myAnimator.SetBool("attack", false);
        }
    }

    private void block()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            myAnimator.SetBool("block", true);
            Player.velocity = Vector2.zero;
            canMove = false;
        }
        if (Input.GetKeyUp(KeyCode.E))
        {
            myAnimator.SetBool("block", false);
            canMove = true;
        }
    }

    private void Drink()
    {
        // The else-if chain lets at most one potion be drunk per frame, checked in key order 1 to
        // 4; the drink flag is true only on that frame.
        if (Input.GetKeyDown(KeyCode.Alpha1) && PlayerStats.strengthPotions >= 1)
        {
            boostStrength();
            PlayerStats.strengthPotions -= 1;
            myAnimator.SetBool("drink", true);
        }
        else if (Input.GetKeyDown(KeyCode.Alpha2) && PlayerStats.agilityPotions >= 1)
        {
            boostAgility();
            PlayerStats.agilityPotions -= 1;
            myAnimator.SetBool("drink", true);
        }
        else if (Input.GetKeyDown(KeyCode.Alpha3) && PlayerStats.defensePotions >= 1)
        {
            boostDefence();
            PlayerStats.defensePotions -= 1;
            myAnimator.SetBool("drink", true);
        }
        else if (Input.GetKeyDown(KeyCode.Alpha4) && PlayerStats.healthPotions >= 1)
        {
            // Adds half of max health, truncated: with maxHealth 50 and curHealth 40, 40 + 25 =
            // 65, which is then capped to 50.
            PlayerStats.curHealth += (int)(PlayerStats.maxHealth * .50);
            if(PlayerStats.curHealth > PlayerStats.maxHealth) 
            {
                PlayerStats.curHealth = PlayerStats.maxHealth;
            }
            PlayerStats.healthPotions -= 1;
            myAnimator.SetBool("drink", true);
        }
        else
        {
            myAnimator.SetBool("drink", false);
        }
    }

    //calls a timer so stats will be reset once it runs out
    private void boostStrength() 
    {
        PlayerStats.strength += 15;
        strengthBoosts++;
        // Each potion schedules its own reversal after 150 seconds, or in OnDestroy if the scene
        // ends first, so two potions give +30 until both timers run out.
        Invoke("StrengthBoostCoolDown", 150);
     }
     
    private void boostDefence() 
    {
        PlayerStats.defense += 15;
        defenceBoosts++;
        Invoke("DefenceBoostCoolDown", 150);
     }

     private void boostAgility() 
     {
        PlayerStats.agility += 15;
        agilityBoosts++;
        Invoke("AgilityBoostCoolDown", 150);
     }

     //reset specified stat to default once the timer runs out
    private void StrengthBoostCoolDown() 
    {
        PlayerStats.strength -= 15;
        strengthBoosts--;
    }

    private void DefenceBoostCoolDown() 
    {
        PlayerStats.defense -= 15;
        defenceBoosts--;
    }

    private void AgilityBoostCoolDown() 
    {
        PlayerStats.agility -= 15;
        agilityBoosts--;
    }

    //the pending cool downs are cancelled with this object, so their boosts are taken off here
    private void OnDestroy()
    {
        // Each counter is the number of boosts still pending; two strength potions taken within
        // 150 s take 30 off strength here.
        PlayerStats.strength -= 15 * strengthBoosts;
        PlayerStats.defense -= 15 * defenceBoosts;
        PlayerStats.agility -= 15 * agilityBoosts;
    }


    private void FlipPlayer(float horizontal)
    {
        if (horizontal > 0 && !LookRight || horizontal < 0 && LookRight)
        {
            LookRight = !LookRight;
            Vector3 temp = transform.localScale;
            temp.x *= -1;
            transform.localScale = temp;
            // Turning clears the block animation but leaves canMove as it was, so movement stays
            // off until E is released.
            myAnimator.SetBool("block", false);
        }
    }
}
