/*
 * Sells stat points for coins and spends them on the five PlayerStats values. A purchase takes
 * coins from Money, adds to the static Portrait.unallocatedStats and raises the price. Each inc
 * method spends one point, and every change is redrawn through Portrait.setInventory.
 */
using UnityEngine;
using UnityEngine.UI;

public class buyStat : MonoBehaviour
{
    private Money money;
    private Text cost;
    private Button statButton;
    private ColorBlock block;
    /// <summary>
    /// Static, so the raised price is kept across scene loads and shared by every instance.
    /// </summary>
    private static int price = 10;
    private Portrait portrait;
    private PlayerStats stats;


    void Start()
    {
        cost = GameObject.Find("Cost").GetComponent<Text>();
        money = GameObject.Find("Text_ Coin Counter").GetComponent<Money>();
        stats = GameObject.Find("Player").GetComponent<PlayerStats>();
        portrait = GameObject.Find("portraitButton").GetComponent<Portrait>();
        statButton = GameObject.Find("buyStatPoint").GetComponent<Button>();
        cost.text = "" + price;
        block = new ColorBlock();
        // ColorBlock is a struct, so Update edits this copy and assigns it back to the button for
        // the change to take effect.
        block = statButton.colors;
    }

    void Update() 
    {
        //change the color of the button for purchasing a stat point
        if (money.getMoney() >= price)
        {
            block.pressedColor = Color.green;
            statButton.colors = block;
        }
        else 
        {
            block.pressedColor = Color.red;
            statButton.colors = block;
        }
    }

    public void OnClick()
    {
        //check if you can afford a stat point
        if (money.getMoney() >= price)
        {
            money.decreaseCoins(price);
            Portrait.unallocatedStats += 1;
            // The new price is written to the label and read back from it: 10, then 13, 16 and so
            // on.
            cost.text = "" + (price + 3);
            price = System.Int32.Parse(cost.text);
            portrait.setInventory();

        }

    }

    //Used for increasing the specified stat
    public void inc_vit()
    {
        if (Portrait.unallocatedStats > 0)
        {
            Portrait.unallocatedStats--;
            PlayerStats.vitality += 1;
            // maxHealth is recomputed only in setInventory below, so this compares against the old
            // value. Going from vitality 5 to 6 with health 50 of 50 gives 60 health, and then a
            // maximum of 60.
            if (PlayerStats.curHealth > PlayerStats.maxHealth)
            {
                PlayerStats.curHealth = PlayerStats.maxHealth;
            }
            else
            {
                PlayerStats.curHealth += 10;
            }
            portrait.setInventory();
        }
    }

    public void inc_str()
    {
        if (Portrait.unallocatedStats > 0)
        {
            Portrait.unallocatedStats--;
            PlayerStats.strength += 1;
            portrait.setInventory();
        }
    }

    public void inc_def()
    {
        if (Portrait.unallocatedStats > 0)
        {
            Portrait.unallocatedStats--;
            PlayerStats.defense += 1;
            portrait.setInventory();
        }
    }

    public void inc_agi()
    {
        if (Portrait.unallocatedStats > 0)
        {
            Portrait.unallocatedStats--;
            PlayerStats.agility += 1;
            portrait.setInventory();
        }
    }

    public void inc_luc()
    {
        if (Portrait.unallocatedStats > 0)
        {
            Portrait.unallocatedStats--;
            PlayerStats.luck += 1;
            portrait.setInventory();
        }
    }
}
