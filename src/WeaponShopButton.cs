/*
 * One shop entry per button: weaponNumber picks a weapon from the WeaponList on Canvas, and
 * setButton shows its name, description and image. Each frame the cost label shows EQUIPPED,
 * PURCHASED or the price, and the pressed colour turns red when the price can't be paid. OnClick
 * buys a weapon by paying, equipping it and flagging it, or re-equips one already bought. Static
 * per-name flags keep purchases across scene loads, and Start rebuilds the instance flag from
 * them. The cost label text also acts as the state that OnClick and Update test.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponShopButton : MonoBehaviour
{
    public PlayerStats stats;
    public int weaponNumber;
    public Text wepName;
    public Text description;
    public Text cost;
    public Image imageDisplay;
    WeaponStats[] weapons;
    public Money money;
    int price;
    public Button shopButton;
    ColorBlock block;
    /// <summary>
    /// Instance flag, restored in Start from the static flags.
    /// </summary>
    public bool purchased;
    /// <summary>
    /// Shared by every button and kept across scene loads; only these six weapon names have a flag.
    /// </summary>
    static bool purchasedBasicAxe = false;
    static bool purchasedMedAxe;
    static bool purchasedHeavyAxe;

    static bool purchasedShortSword;
    static bool purchasedLongSword;
    static bool purchasedKatana;

    // Start is called before the first frame update
    private void Start()
    {
        stats = GameObject.Find("Player").GetComponent<PlayerStats>();
        weapons = GameObject.Find("Canvas").GetComponent<WeaponList>().weapons;
        // weaponNumber must be a valid index into the Canvas WeaponList.
        price = weapons[weaponNumber].cost;

        setButton();

        block = new ColorBlock();
        // The copy of the button's current colours replaces the empty ColorBlock, and Update
        // changes only its pressedColor.
        block = shopButton.colors;

        

        if (weapons[weaponNumber].weaponName == "Basic Axe" && WeaponShopButton.purchasedBasicAxe == true)
        {
            purchased = true;
        }
        else if (weapons[weaponNumber].weaponName == "Medium Axe" && WeaponShopButton.purchasedMedAxe == true)
        {
            purchased = true;
        }
        else if (weapons[weaponNumber].weaponName == "Heavy Axe" && WeaponShopButton.purchasedHeavyAxe == true)
        {
            purchased = true;
        }

        // A weapon name can match only one of the two chains, so at most one branch sets
        // purchased.
        if (weapons[weaponNumber].weaponName == "Short Sword" && WeaponShopButton.purchasedShortSword == true)
        {
            purchased = true;
        }
        else if (weapons[weaponNumber].weaponName == "Long Sword" && WeaponShopButton.purchasedLongSword == true)
        {
            purchased = true;
        }
        else if (weapons[weaponNumber].weaponName == "Katana" && WeaponShopButton.purchasedKatana == true)
        {
            purchased = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Owned labels count as affordable so owned items never press red; with 40 money and a
        // label of "50", the pressed colour is red.
        if(money.getMoney() >= price || cost.text == "PURCHASED" || cost.text == "EQUIPPED")
        {
            block.pressedColor = Color.gray;
            shopButton.colors = block;
            if (cost.text == "EQUIPPED")
            {
                cost.color = Color.green;
            }
            else
            {
                cost.color = Color.black;
            }
        }
        else
        {
            block.pressedColor = Color.red;
            shopButton.colors = block;
        }

        // Compared by name, and equipped takes priority over purchased. The label is set after the
        // colour step, so the colour follows the previous frame's label.
        if(stats.getWeapon().weaponName == weapons[weaponNumber].weaponName)
        {
            cost.text = "EQUIPPED";
        }
        else if (purchased)
        {
            cost.text = "PURCHASED";
        }
        else
        {
            cost.text = weapons[weaponNumber].cost.ToString();
        }
    }

    private void setButton()
    {
        wepName.text = weapons[weaponNumber].weaponName;
        description.text = weapons[weaponNumber].weaponDescription;
        imageDisplay.sprite = weapons[weaponNumber].image;
    }

    public void OnClick()
    {
        // Checking the label stops a second payment for a weapon already owned.
        if ((money.getMoney() >= price) && (cost.text != "PURCHASED" && cost.text != "EQUIPPED"))
        {
            money.decreaseCoins(price);
            stats.setWeapon(weapons[weaponNumber]);
            cost.color = Color.green;
            purchased = true;

            // The name is read back from stats after setWeapon; a name outside the six known ones
            // gets no static flag, so only this instance remembers the purchase.
            if (stats.getWeapon().weaponName == "Basic Axe")
            {
                WeaponShopButton.purchasedBasicAxe = true;
            }
            else if (stats.getWeapon().weaponName == "Medium Axe")
            {
                WeaponShopButton.purchasedMedAxe = true;
            }
            else if (stats.getWeapon().weaponName == "Heavy Axe")
            {
                WeaponShopButton.purchasedHeavyAxe = true;
            }

            else if (stats.getWeapon().weaponName == "Short Sword")
            {
                WeaponShopButton.purchasedShortSword = true;
            }
            else if (stats.getWeapon().weaponName == "Long Sword")
            {
                WeaponShopButton.purchasedLongSword = true;
            }
            else if (stats.getWeapon().weaponName == "Katana")
            {
                WeaponShopButton.purchasedKatana = true;
            }

        }
        else if(cost.text == "PURCHASED")
        {
            stats.setWeapon(weapons[weaponNumber]);
            cost.text = "EQUIPPED";
        }
    }

    public void HoverEnter()
    {
        // With damageMin 3, damageMax 7 and attackSpeed 2, this shows "Damage:\n3 - 7\n\nAttack
        // Speed:\n2".
        description.text = "Damage:\n" + weapons[weaponNumber].damageMin.ToString() + " - " + weapons[weaponNumber].damageMax.ToString() + "\n\nAttack Speed:\n" + weapons[weaponNumber].attackSpeed.ToString();
    }

    public void HoverExit()
    {
        // Restores the text that setButton showed.
        description.text = weapons[weaponNumber].weaponDescription;
    }
}
