/*
 * Drives one armour shop slot. Start finds the player's PlayerStats and the armour list on the
 * Canvas, fills the slot's name, description and sprite from armours[armourNumber], and restores
 * its owned state from static flags. Update sets the button's press colour by affordability and
 * rewrites the cost label to EQUIPPED, PURCHASED or the price. OnClick reads that label to decide
 * between buying and equipping. The static flags are shared by every slot and outlive the scene,
 * so ownership carries over when the shop is loaded again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArmouryShopButton : MonoBehaviour {

	public PlayerStats stats;

    public int armourNumber;

    public Text armourName;
    public Text description;
    public Text cost;
    public Image imageDisplay;

    ArmourStats[] armours;
    public Money money;
    int price;

    public Button shopButton;
    ColorBlock block;

    /// <summary>
    /// Per-slot owned flag. Update shows PURCHASED when it is set and this shield isn't equipped.
    /// </summary>
    public bool purchased;

    /// <summary>
    /// Ownership flags keyed by shield name and shared by all slots. The wood shield starts owned,
    /// so its slot never shows a price.
    /// </summary>
    static bool purchasedWood = true;
    static bool purchasedRound = false;
    static bool purchasedSpider = false;

    static bool purchasedStone = false;
    static bool purchasedEngraved = false;
    static bool purchasedPlate = false;

    // Use this for initialization
    void Start()
    {

        stats = GameObject.Find ("Player").GetComponent<PlayerStats> ();

        armours = GameObject.Find("Canvas").GetComponent<ArmourList>().armours;

        // The price is read once here and used by both Update and OnClick for the affordability
        // checks.
        price = armours[armourNumber].cost;

        setButton();

        block = new ColorBlock();
        // ColorBlock is a struct, so this is a copy. Update edits pressedColor on it and assigns
        // it back, which is what makes the change take effect.
        block = shopButton.colors;

        //wood
        if (armours[armourNumber].armourName == "Wood Shield" && purchasedWood)
        {
            purchased = true;
        }

        //tier 1
        else if (armours[armourNumber].armourName == "Round Shield" && purchasedRound)
        {
            purchased = true;
        }
        else if (armours[armourNumber].armourName == "Spider Shield" && purchasedSpider)
        {
            purchased = true;
        }
        
        //tier 2
        if (armours[armourNumber].armourName == "Stone Shield" && purchasedStone)
        {
            purchased = true;
        }

        else if (armours[armourNumber].armourName == "Engraved Stone Shield" && purchasedEngraved)
        {
            purchased = true;
        }

        else if (armours[armourNumber].armourName == "Plate Shield" && purchasedPlate)
        {
            purchased = true;
        }
    }

    // Update is called once per frame
    void Update()
    {

        // Owned and equipped slots keep the gray press colour even when unaffordable. The label
        // tested here is the one written on the previous frame.
        if (money.getMoney() >= price || cost.text == "PURCHASED" || cost.text == "EQUIPPED")
        {
            block.pressedColor = Color.gray;
            shopButton.colors = block;

            if (cost.text == "EQUIPPED")
                cost.color = Color.green;
            else
                cost.color = Color.black;
        }
        else
        {
            block.pressedColor = Color.red;
            shopButton.colors = block;
        }

        // Equipped outranks purchased because the label follows whatever shield PlayerStats
        // currently holds. Equipping another slot turns an owned slot here back to PURCHASED.
        if (stats.getShield().armourName == armours[armourNumber].armourName)
        {
            cost.text = "EQUIPPED";
        }
        else if (purchased)
        {
            cost.text = "PURCHASED";
        }
        else
        {
            cost.text = armours[armourNumber].cost.ToString();
        }
    }

    void setButton()
    {
        armourName.text = armours[armourNumber].armourName;
        description.text = armours[armourNumber].armourDescription;
        imageDisplay.sprite = armours[armourNumber].image;
    }

    public void OnClick()
    {
        // Buying needs enough coins and a label that shows the price. The bought shield is
        // equipped at once, so the next Update shows EQUIPPED.
        if (money.getMoney() >= price && cost.text != "PURCHASED" && cost.text != "EQUIPPED")
        {
            money.decreaseCoins(price);
			stats.setShield (armours[armourNumber]);

            //set color to green once purchased
            cost.color = Color.green;
            purchased = true;
            
            // The flag is chosen from the name of the shield just equipped, which is this slot's
            // armour.
            if (stats.getShield().armourName == "Wood Shield")
            {
                purchasedWood = true;
            }

            //tier 1
            else if(stats.getShield().armourName == "Round Shield")
            {
                purchasedRound = true;
            }
            else if (stats.getShield().armourName == "Spider Shield")
            {
                purchasedSpider = true;
            }
            
            //tier 2
            else if (stats.getShield().armourName == "Stone Shield")
            {
                purchasedStone = true;
            }

            else if (stats.getShield().armourName == "Engraved Stone Shield")
            {
                purchasedEngraved = true;
            }

            else if (stats.getShield().armourName == "Plate Shield")
            {
                purchasedPlate = true;
            }
        }
        else if (cost.text == "PURCHASED")
        {
            // An owned but unequipped slot is equipped without charge. Clicking an EQUIPPED slot
            // falls through and does nothing.
            stats.setShield(armours[armourNumber]);
            cost.text = "EQUIPPED";
        }
        else
        { }
    }

    public void HoverEnter()
    {
        // While the slot is hovered, the description shows the defense bonus instead; HoverExit
        // puts the description back.
        description.text = "Defense:\n" + armours[armourNumber].defenseBonus;
    }

    public void HoverExit()
    {
        description.text = armours[armourNumber].armourDescription;
    }

}
