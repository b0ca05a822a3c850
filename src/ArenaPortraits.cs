using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/*
 * This script consists of the portraits that are displayed for the player and enemy respectively. dipslaying their picture, name, health and stamina. Theres also
 * a reward system that allows for the player to collect rewards for winiing the battle.
 */

public class ArenaPortraits : MonoBehaviour
{
    setAppearance appearance;               //reference to the player appearance
    setEnemyAppearance enemyAppearance;     //reference to the enemy appearance
    private PlayerStats stats;              //reference to the player stats

    //the players portaits of their name, face and head, with their color attached. also their health and stamina bar
    public Text playerName;
    public Image playerFace;
    public Image playerHead;
    private Color playerColor;
    public Text healthBar;
    public Image healthBarRed;
    public Text staminaBar;

    public Image staminaBarFull;

    //the same as above, for the player but for the enemy, referencing the enemy scripts
    private EnemyAI enemy;
    public Text enemyName;
    public Image enemyFace;
    public Image enemyHead;
    private Color enemyColor;
    public Text enemyHealthBar;
    public Image enemyHealthBarRed;

    //the images for earnings and the rewards panel
    public Text earnings;
    public GameObject rewardsPanel;
    private int reward;


    //potion quantities represented by text
    public Text healthPot;
    public Text strPot;
    public Text defPot;
    public Text agilPot;

    void Start()
    {
        //intially set the rewards panel to false but get the reference for all the other objects 
        rewardsPanel.SetActive(false);
        stats = GameObject.Find("Player").GetComponent<PlayerStats>();
        appearance = GameObject.Find("Player").GetComponent<setAppearance>();
        enemyAppearance = GameObject.Find("Enemy").GetComponent<setEnemyAppearance>();
        healthBarRed = GameObject.Find("playerHealthBar").GetComponent<Image>();
        staminaBarFull = GameObject.Find("playerStaminaBar").GetComponent<Image>();
        enemyHealthBarRed = GameObject.Find("enemyHealthBar").GetComponent<Image>();
        enemy = GameObject.Find("Enemy").GetComponent<EnemyAI>();

        //get the appearance of the player and enemy 
        playerColor = appearance.getColor();

        playerName.text = stats.getName();
        playerFace.sprite = appearance.getFace();
        playerHead.sprite = appearance.getHead();
        playerHead.color = playerColor;

        enemyPortrait();

        //random reward between 2 numbers for the player
        reward = Random.Range(1 * PlayerStats.luck, 5 * PlayerStats.luck);
    }

    // Update is called once per frame
    void Update()
    {
        //if the enemy dies- player wins, get the rewards for the player
        if (EnemyAI.isEnemyDead == true)
        {
            // This runs every frame after the win, reshowing the same reward rolled once in Start.
            displayEarnings();
        }

        //get all the values for the values of the player health bar
        if (PlayerStats.curHealth <= 0)
        {
            healthBarRed.enabled = false;
        }
        else
        {
            healthBarRed.enabled = true;
        }

        healthBar.text = PlayerStats.curHealth.ToString() + " / " + PlayerStats.maxHealth.ToString();
        // If curHealth and maxHealth are ints this is integer division, so the fill is 0 or 1.
        healthBarRed.fillAmount = PlayerStats.curHealth / PlayerStats.maxHealth;
        staminaBar.text = PlayerStats.stamina.ToString("F2") + " / " + PlayerStats.staminaMax.ToString("F2");
        // A real fraction, for example 2.5 / 10 gives 0.25.
        staminaBarFull.fillAmount = PlayerStats.stamina / PlayerStats.staminaMax;



        //get all the values for the enemy health bar
        if (enemy.enemyHealth <= 0)
        {
            enemyHealthBarRed.enabled = false;
        }
        else
        {
            enemyHealthBarRed.enabled = true;
        }

        enemyHealthBar.text = enemy.enemyHealth.ToString() + " / " + enemy.original;
        // This fills by the ratio of current to starting enemy health.
        enemyHealthBarRed.fillAmount = enemy.enemyHealth / enemy.original;

        /*
         * these are the images that display how many potions you currently have
         */
        healthPot.text = PlayerStats.healthPotions.ToString();
        strPot.text = PlayerStats.strengthPotions.ToString();
        defPot.text = PlayerStats.defensePotions.ToString();
        agilPot.text = PlayerStats.agilityPotions.ToString();
    }

    /*
     * this is to get the appearance of the enemy
     */
    public void enemyPortrait()
    {
        // These are read from statics on setEnemyAppearance, not from the instance found in Start.
        enemyName.text = setEnemyAppearance.enemyName;
        enemyFace.sprite = setEnemyAppearance.face;
        enemyHead.sprite = setEnemyAppearance.head;
        enemyHead.color = setEnemyAppearance.color;
    }

    //displaying rewards
    public void displayEarnings()
    {
        rewardsPanel.SetActive(true); //set it active
        earnings.text = reward.ToString();
    }
    
    //when user clicks a button to go back to the town scene
    public void getReward()
    {
        Money myWalletTab = GameObject.Find("Canvas").GetComponent<Money>();
        // The coins are added before the scene changes; this needs a "Canvas" object with a Money
        // component in the current scene.
        myWalletTab.increaseCoins(reward);
        SceneManager.LoadScene("Town01");
    }
}
