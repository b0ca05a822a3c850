/*
 * Applies enemy hits to the player on trigger contact. Each hit costs health through
 * PlayerStats.Damage, starts a short window in which further hits are ignored, and flashes the
 * static body-part renderers of setAppearance. Start must run first: it finds the Enemy and Player
 * objects and records the player colour that the flash returns to. The isHit flag is the state
 * shared between the trigger handler and its two coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerCollision : MonoBehaviour
{
    /// <summary>
    /// True from a counted hit until ExecuteAfterTime clears it; while true, every trigger contact
    /// is dropped.
    /// </summary>
    private bool isHit;
    private EnemyAI enemyStats;
    private PlayerStats playerStats;
    private ArenaCombatControl controller;

    setAppearance playerLooks;
    SpriteRenderer head;
    SpriteRenderer face;
    SpriteRenderer body;
    SpriteRenderer legR;
    SpriteRenderer legL;
    SpriteRenderer arm;
    SpriteRenderer forearm;
    Color Original;

    void Start() 
    {
        isHit = false;
        playerLooks = GameObject.Find("Player").GetComponent<setAppearance>();
        enemyStats = GameObject.Find("Enemy").GetComponent<EnemyAI>();
        playerStats = GameObject.Find("Player").GetComponent<PlayerStats>();
        // Read once here, so any colour set on the body parts after Start is replaced by this one
        // when a flash ends.
        Original = playerLooks.getColor();
    }

    void OnTriggerEnter2D(Collider2D col) 
    {
        if (isHit) 
        {
            return;
        }

        if (!isHit) 
        {

            if (col.tag == "enemyWeapon") 
            {
                Debug.Log("player hit by slash");
                isHit = true;
                // Weapon damage comes from the enemy's own damage roll; kicks and projectiles
                // below cost a fixed 5.
                int dmg = enemyStats.getDamageOutput();
                playerStats.Damage(dmg);
                StartCoroutine(ExecuteAfterTime(1f));
                StartCoroutine(FlashRedWhenHit(0.1f));
            }

            if (col.tag == "enemyKick") 
            {
                Debug.Log("player hit by kick");
                isHit = true;
                playerStats.Damage(5);
                StartCoroutine(ExecuteAfterTime(1f));
                StartCoroutine(FlashRedWhenHit(0.1f));
            }

            if (col.tag == "projectile") 
            {
                Debug.Log("Player hit by projectile!");
                isHit = true;
                playerStats.Damage(5);
                // Projectiles give half the hit window of melee hits, 0.5 s against 1 s.
                StartCoroutine(ExecuteAfterTime(0.5f));
                StartCoroutine(FlashRedWhenHit(0.1f));

            }
        }

    }

    IEnumerator ExecuteAfterTime(float time) 
    {
        yield return new WaitForSeconds(time);
        isHit = false;
        Debug.Log("Player is able to get hit again!");
    }

    /// <summary>
    /// Runs in three steps of length time each: red, then white, then the colour saved in Start, so
    /// 0.1 gives 0.3 s in all. That is shorter than any hit window, so two flashes never overlap.
    /// </summary>
    IEnumerator FlashRedWhenHit(float time) 
    {
        yield return new WaitForSeconds(time);
        setAppearance.head.color = new Color(1, 0, 0, 1);
        setAppearance.face.color = new Color(1, 0, 0, 1);
        setAppearance.body.color = new Color(1, 0, 0, 1);
        setAppearance.legL.color = new Color(1, 0, 0, 1);
        setAppearance.legR.color = new Color(1, 0, 0, 1);
        setAppearance.arm.color = new Color(1, 0, 0, 1);
        setAppearance.forearm.color = new Color(1, 0, 0, 1);
        yield return new WaitForSeconds(time);
        setAppearance.head.color = new Color(255, 255, 255, 1);
        setAppearance.face.color = new Color(255, 255, 255, 1);
        setAppearance.body.color = new Color(255, 255, 255, 1);
        setAppearance.legL.color = new Color(255, 255, 255, 1);
        setAppearance.legR.color = new Color(255, 255, 255, 1);
        setAppearance.arm.color = new Color(255, 255, 255, 1);
        setAppearance.forearm.color = new Color(255, 255, 255, 1);
        yield return new WaitForSeconds(time);
        setAppearance.head.color = Original;
        setAppearance.face.color = Original;
        setAppearance.body.color = Original;
        setAppearance.legL.color = Original;
        setAppearance.legR.color = Original;
        setAppearance.arm.color = Original;
        setAppearance.forearm.color = Original;
    }
}
