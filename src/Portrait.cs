/*
 * Drives the player portrait and its stats panel. Start reads the player's name, face, head and
 * colour once and hides the inventory panel. Update then redraws the health bar from the static
 * PlayerStats values every frame, and shows the stat-increment buttons only while points are
 * unallocated. setInventory refreshes the panel text; it runs when the panel opens and when
 * buyStat changes a stat.
 */
using UnityEngine;
using UnityEngine.UI;

public class Portrait : MonoBehaviour
{
    
    private setAppearance appearance;
    private PlayerStats stats;

    public Text playerName;
    public Image face;
    public Image head;
    private Color characterColor;
    //Health Bar
    public Text healthBar;
    public Image healthBarRed;

    private CanvasGroup inventory;

    //Stats
    public Text vitality;
    public Text strength;
    public Text defense;
    public Text agility;
    public Text luck;
    public Text unallocated;
    /// <summary>
    /// Static, so the count is shared with buyStat, which adds and spends points, and survives
    /// scene loads.
    /// </summary>
    public static int unallocatedStats;

    //Potions
    public Text healthPotCount;
    public Text strengthPotCount;
    public Text defensePotCount;
    public Text agilityPotCount;

    //Blessing
    public Image offenseBlessing;
    public Image defenseBlessing;
    public Image luckBlessing;

    /// <summary>
    /// Filled once in Start. The array keeps the buttons after Update deactivates them, and a later
    /// tag search would not find them then.
    /// </summary>
    private GameObject[] buttons;

    void Start()
    {
        stats = GameObject.Find("Player").GetComponent<PlayerStats>();
        appearance = GameObject.Find("Player").GetComponent<setAppearance>();
        inventory = GameObject.Find("inventoryPanel").GetComponent<CanvasGroup>();
        buttons = GameObject.FindGameObjectsWithTag("incrementStat");
        // The value set in the inspector is replaced by the image found under this name.
        healthBarRed = GameObject.Find("healthBarFullp").GetComponent<UnityEngine.UI.Image>();

        characterColor = appearance.getColor();

        playerName.text = stats.getName();
        face.sprite = appearance.getFace();
        head.sprite = appearance.getHead();
        head.color = characterColor;
        offenseBlessing.color = Color.white;
        defenseBlessing.color = Color.white;
        luckBlessing.color = Color.white;

        setInventory();
        inventory.alpha = 0;
        inventory.interactable = false;
        inventory.blocksRaycasts = false;


    }
    void Update()
    {
        //if the player has no health disable redbar, else enable red bar
        if (PlayerStats.curHealth <= 0)
        {
            healthBarRed.enabled = false;
        }
        else 
        {
            healthBarRed.enabled = true;
        }

        healthBar.text = PlayerStats.curHealth.ToString() + " / " + PlayerStats.maxHealth.ToString();

        // The bar shows the fraction of full health; 30 of 50 gives 0.6.
        healthBarRed.fillAmount = PlayerStats.curHealth / PlayerStats.maxHealth;

        //allow player to increment stats
        if(unallocatedStats > 0) 
        {
            for (int i = 0; i < buttons.Length; i++) 
            { 
                buttons[i].SetActive(true);
            } 
            
        }
        else 
        {
            for (int i = 0; i < buttons.Length; i++) 
            { 
                buttons[i].SetActive(false);
            }
        }
    }

    //Update each of the stats
    public void setInventory() 
    {

        vitality.text = PlayerStats.vitality.ToString();
        strength.text = PlayerStats.strength.ToString();
        defense.text = PlayerStats.defense.ToString();
        agility.text = PlayerStats.agility.ToString();
        luck.text = PlayerStats.luck.ToString();
        unallocated.text = unallocatedStats.ToString();
        // Recomputes maxHealth from vitality, which is how a vitality point bought in buyStat
        // raises the maximum.
        stats.setMaxHealth();

        healthPotCount.text = PlayerStats.healthPotions.ToString();
        strengthPotCount.text = PlayerStats.strengthPotions.ToString();
        defensePotCount.text = PlayerStats.defensePotions.ToString();
        agilityPotCount.text = PlayerStats.agilityPotions.ToString();

        // Blessing icons are only ever turned green here; they start white in Start.
        if(PlayerStats.offenseBlessing) 
        {
            //set blessing color to green if active
            offenseBlessing.color = Color.green;
        }
        if(PlayerStats.defenseBlessing) 
        {
        //set blessing color to green if active
            defenseBlessing.color = Color.green;
        }
        if(PlayerStats.luckBlessing) 
        {
            //set blessing color to green if active
            luckBlessing.color = Color.green;
        }
    }
    public void OnClick() 
    {
        // Exact alpha values are compared, so only the fully hidden and fully shown states toggle,
        // and the panel text is refreshed only on opening.
        if (inventory.alpha == 1) 
        {
            inventory.alpha = 0;
            inventory.interactable = false;
            inventory.blocksRaycasts = false;
        } 
        else if (inventory.alpha == 0) 
        {
            setInventory();
            inventory.alpha = 1;
            inventory.interactable = true;
            inventory.blocksRaycasts = true;
        }
    }
}
