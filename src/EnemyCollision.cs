/*
 * Applies player hits to the enemy. A trigger from an object tagged currentWeapon deals
 * PlayerStats damage; one tagged playerKick deals a flat 2. Either hit then flashes the body parts
 * red, then white, then the color captured in Start. The isHit flag blocks further hits until a
 * coroutine clears it, 1 s after a weapon hit and 0.2 s after a kick.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyCollision: MonoBehaviour {

    /// <summary>
    /// Hit lock; while it is true, every trigger is ignored.
    /// </summary>
    bool isHit;
    EnemyAI enemyStats;
    PlayerStats playerStats;
    setEnemyAppearance enemyLooks;
    private Color Original;



    void Start () {
        isHit = false;
        // Looks objects up by the names Enemy and Player, so damage goes to the EnemyAI on the
        // object found under that name.
        enemyStats = GameObject.Find("Enemy").GetComponent<EnemyAI>();
        playerStats = GameObject.Find("Player").GetComponent<PlayerStats>();

        enemyLooks = GameObject.Find("Enemy").GetComponent<setEnemyAppearance>();
        // Captured once, so every flash ends on the color from Start.
        Original = enemyLooks.getColor();
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (isHit == true) { return; }

        if (isHit == false)
        {
            
            if (col.tag == "currentWeapon") //Playyer attack.
            {
                isHit = true;
                int new_damm = playerStats.getDamageOutput();
                enemyStats.Damage(new_damm);
                StartCoroutine(FlashRedWhenHit(.1f));
                StartCoroutine(ExecuteAfterTime(1f));
            }
            if (col.tag == "playerKick") //Player kick.
            {
                isHit = true;
                enemyStats.Damage(2);
                StartCoroutine(FlashRedWhenHit(.1f));
                StartCoroutine(ExecuteAfterTime(.2f));              

            }
        }
    }

    IEnumerator ExecuteAfterTime(float time)
    {       
        yield return new WaitForSeconds(time);

        isHit = false;
        // Code to execute after the delay
    }

    /// <summary>
    /// Three steps, each time seconds apart: red, then white, then the saved color, applied to the
    /// static parts of setEnemyAppearance.
    /// </summary>
    IEnumerator FlashRedWhenHit(float time)
    {
        yield return new WaitForSeconds(time);
        setEnemyAppearance.headR.color = new Color(1f, 0f, 0f, 1f);
        setEnemyAppearance.faceR.color = new Color(1f, 0f, 0f, 1f);
        setEnemyAppearance.bodyR.color = new Color(1f, 0f, 0f, 1f);
        setEnemyAppearance.legL.color = new Color(1f, 0f, 0f, 1f);
        setEnemyAppearance.legR.color = new Color(1f, 0f, 0f, 1f);
        setEnemyAppearance.armR.color = new Color(1f, 0f, 0f, 1f);
        setEnemyAppearance.forearmR.color = new Color(1f, 0f, 0f, 1f);

        yield return new WaitForSeconds(time);
        setEnemyAppearance.headR.color = new Color(255f, 255f, 255f, 1f);
        setEnemyAppearance.faceR.color = new Color(255f, 255f, 255f, 1f);
        setEnemyAppearance.bodyR.color = new Color(255f, 255f, 255f, 1f);
        setEnemyAppearance.legL.color = new Color(255f, 255f, 255f, 1f);
        setEnemyAppearance.legR.color = new Color(255f, 255f, 255f, 1f);
        setEnemyAppearance.armR.color = new Color(255f, 255f, 255f, 1f);
        setEnemyAppearance.forearmR.color = new Color(255f, 255f, 255f, 1f);

        yield return new WaitForSeconds(time);
        setEnemyAppearance.headR.color = Original;
        setEnemyAppearance.faceR.color = Original;
        setEnemyAppearance.bodyR.color = Original;
        setEnemyAppearance.legL.color = Original;
        setEnemyAppearance.legR.color = Original;
        setEnemyAppearance.armR.color = Original;
        setEnemyAppearance.forearmR.color = Original;

    }


}
