using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

using UnityEngine.UI;


/// <summary>
/// Stats, inventory and blessings are static, so they persist across scene loads and all
/// PlayerStats instances share them.
/// </summary>
public class PlayerStats : MonoBehaviour
{
    //Player Stats
    public static float curHealth = 0;
    public static float maxHealth = 0;
    public static string playerName;
    public static int vitality;
    public static int strength;
    public static int defense;
    public static int agility;
    public static int luck;

    //Player Stamina
    public static float stamina;
    public static float staminaMax;

    //Player Inventory
    public static int healthPotions;
    public static int strengthPotions;
    public static int defensePotions;
    public static int agilityPotions;

    //Player Blessings
    public static bool offenseBlessing;
    public static bool defenseBlessing;
    public static bool luckBlessing;

    //Bools
    private static bool created = false;
    private bool isDead = false;

    //initial player gear
    public WeaponStats defaultWeapon;
    public ArmourStats defaultShield;
    //currently equipped player gear
    private static ArmourStats currentShield;
    private static WeaponStats currentWeapon;

    //Add an object that allows scene to transition to previous location in game world
    private EnterDoor spawn;

    void Start()
    {
        //Create the character, make sure the character was not already created
        if (!created) 
        {
            // Defaults are applied only until wasCreated is called, so values from the character
            // creator are not overwritten.
            setDefaultStats();
        }
        //If the player has blessings and is in combat boost stats they have appropriate blessings
        if (SceneManager.GetActiveScene().name == "arena") 
        {
            if(getOffenseBlessing()) 
            {
                agility += 1;
                strength += 1;
            }
            if(getDefenseBlessing()) 
            {
                defense += 1;
                vitality += 1;
            }
            if(getLuckBlessing()) 
            {
                luck += 2;
            }
        }
        
        //Default stamina
        staminaMax = (float)(5 + ((agility - 1) * .25));
        stamina = staminaMax;

        updateWeapon();
        updateShield();

    }

    // increment stamina every second
    void Update()
    {
        if (stamina < staminaMax)
        {
            // Regains one stamina per second; it can pass staminaMax by up to one frame's
            // deltaTime.
            stamina = stamina + Time.deltaTime;
        }
    }

    public void Damage(int amount)
    {
        // if player blocks apply a 50% resistance to incoming attacks
        if (ArenaCombatControl.block == true)
        {
            // Blocking halves damage and ignores defense; 9 damage becomes (int)4.5 = 4.
            curHealth -= (int)(amount * .5f);
        }
        else
        {
            // Without a block, a quarter of defense is subtracted after truncation; defense 5
            // removes 1, so 10 damage becomes 9. A defense high enough takes it to 0, never below.
            curHealth -= Mathf.Max(0, amount - (int)(defense * 0.25f));
        }

        // if the current health drops to 0, mark the player as dead and load the game over scene
        if (curHealth <= 0)
        {
            // Health is clamped at zero so the display never shows a negative value.
            curHealth = 0;
            isDead = true;
            StartCoroutine("waitandload");
        }

    }
    
    //this method is used to return whether a player is dead
    public bool isPlayerDead() 
    {
        return isDead;
    }

    public int getDamageOutput()
    {
        // Random.Range with ints excludes the maximum, so damageMax itself is never rolled.
        int baseDamage = Random.Range(currentWeapon.damageMin, currentWeapon.damageMax);
        int outputDamage = baseDamage + strength;
        return outputDamage;
    }

    //remove blessing buffs and wait 4 seconds for death animation to be played
    IEnumerator waitandload() 
    {
        if (SceneManager.GetActiveScene().name == "arena") 
        {
            if(getOffenseBlessing()) 
            {
                agility -= 1;
                strength -= 1;
                setOffenseBlessing(false);
            }
            if(getDefenseBlessing()) 
            {
                defense -= 1;
                vitality -= 1;
                setDefenseBlessing(false);
            }
            if(getLuckBlessing()) 
            {
                luck -= 2;
                setLuckBlessing(false);
            }
        }
        yield return new UnityEngine.WaitForSeconds(4);
        SceneManager.LoadScene("GameOver");

    }
    
    public void ChangeHealthBarp(int damage)
    {
        GameObject healthbarFullp = GameObject.Find("healthbarFullp");
        // Shrinks the bar by damage as a fraction of maxHealth, scaled to the bar's full width of
        // 0.3; 5 damage at maxHealth 50 removes 0.03.
        float healthBarSizeP = healthbarFullp.transform.localScale.x - (damage / maxHealth) * 0.3f;
        healthbarFullp.transform.localScale = new Vector3(healthBarSizeP, 0.3f, 1f);
        if (curHealth <= 0)
        {
            healthbarFullp.GetComponent<SpriteRenderer>().enabled = false;
        }

    }

    //update the image displayed to the currently equipped weapon
    private void updateWeapon() 
    {
        // Needs an object tagged currentWeapon with a SpriteRenderer in each scene that calls
        // this.
        GameObject currentWeaponObj = GameObject.FindWithTag("currentWeapon");
        SpriteRenderer weaponRenderer = currentWeaponObj.GetComponent<SpriteRenderer>();
        if (currentWeapon != null) 
        {
            weaponRenderer.sprite = currentWeapon.image;
        }
        else 
        {
            // On first use the inspector default becomes the shared equipped weapon for later
            // scenes.
            currentWeapon = defaultWeapon;
            weaponRenderer.sprite = defaultWeapon.image;
        }
    }
    //update the image displayed to the currently equipped sheild
    private void updateShield()
    {
        GameObject currentShieldObj = GameObject.FindWithTag("currentShield");
        SpriteRenderer shieldRenderer = currentShieldObj.GetComponent<SpriteRenderer>();
        if (currentShield != null) 
        {
            shieldRenderer.sprite = currentShield.image;
        }
        else 
        {
            currentShield = defaultShield;
            shieldRenderer.sprite = defaultShield.image;
        }
    }

    //Getters and Setters

    public WeaponStats getWeapon() 
    {
        return currentWeapon;
    }

    public ArmourStats getShield() 
    {
        return currentShield;
    }

    public static float getHealth()
    {
        return curHealth;
    }
    
    public void setWeapon(WeaponStats newWeapon) 
    {
        currentWeapon = newWeapon;
        updateWeapon();
    }

    public void setShield(ArmourStats newShield) 
    {
        currentShield = newShield;
        updateShield();
    }

    public void setName(string newName)
    {
        playerName = newName;
    }

    public void setVitality(int newVitality)
    {
        vitality = newVitality;
        setMaxHealth();
    }

    //This is currently being used to display the total health the player has at their current vitality level
    public void setMaxHealth()
    {
        // Ten health per vitality point; vitality 5 gives 50. curHealth is not changed here.
        maxHealth = vitality * 10;
    }

    public void setStrength(int newStrength)
    {
        strength = newStrength;
    }

    public void setDefense(int newDefense)
    {
        defense = newDefense;
    }

    public void setAgility(int newAgility)
    {
        agility = newAgility;
    }

    public void setLuck(int newLuck)
    {
        luck = newLuck;
    }

    public void heal()
    {
        curHealth = maxHealth;
    }
    
    //Used when the player buys consumables. This increments the amount of the item 
    //Each method is for the relevant item
    public void addHealthPot(int amount) 
    {
        healthPotions += amount;
    }

    public void addStrengthPot(int amount) 
    {
        strengthPotions += amount;
    }

    public void addDefensePot(int amount) 
    {
        defensePotions += amount;
    }

    public void addAgilityPot(int amount) 
    {
        agilityPotions += amount;
    }
    
    //Used when player decides to remove an item, so that it is not carried onto the next level
        public void subtractHealthPot(int amount) 
    {
        healthPotions -= amount;
    }

    public void subtractStrengthPot(int amount) 
    {
        strengthPotions -= amount;
    }

    public void subtractDefensePot(int amount) 
    {
        defensePotions -= amount;
    }

    public void subtractAgilityPot(int amount) 
    {
        agilityPotions -= amount;
    }

    //If the player has a blessing set it to true, if it is not set it to false
    public void setOffenseBlessing(bool option) 
    {
        offenseBlessing = option;
    }

    public void setDefenseBlessing(bool option) 
    {
        defenseBlessing = option;
    }

    public void setLuckBlessing(bool option) 
    {
        luckBlessing = option;
    }
    
    //Used to get the amount of items in the player inventory, and wheter Blessings are active or not 

    public int getHealthPot() 
    {
        return healthPotions;
    }

    public int getStrengthPot() 
    {
        return strengthPotions;
    }

    public int getDefensePot() 
    {
        return defensePotions;
    }

    public int getAgilityPot() 
    {
        return agilityPotions;
    }

    public bool getOffenseBlessing() 
    {
        return offenseBlessing;
    }

    public bool getDefenseBlessing() 
    {
        return defenseBlessing;
    }

    public bool getLuckBlessing() 
    {
        return luckBlessing;
    }

    public string getName()
    {
        return playerName;
    }

    //mark the character as created, so that the default options for the stats wont reinitialized
    public void wasCreated() 
    {
        created = true;
    }

    //used to initilize the default values for the plater
    private void setDefaultStats()
    {
        setName("No Name");
        setVitality(5);
        // maxHealth must be set by setVitality before curHealth is filled from it.
        curHealth = maxHealth;
        setStrength(5);
        setDefense(5);
        setAgility(5);
        setLuck(5);
    }




}
