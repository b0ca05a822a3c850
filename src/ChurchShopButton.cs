/*
 * Drives one potion shop slot. Start caches PlayerStats, the potions array from the Canvas
 * PotionList and the Portrait on portraitButton, then fills the slot. setButton also reads how
 * many of this potion the player holds, chosen by the slot's name text. OnClick adds one potion
 * when the player can afford it and holds fewer than five, then refreshes the slot and the
 * portrait's inventory.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChurchShopButton : MonoBehaviour
{
	public PlayerStats stats;

    public int potionNumber;

    public Text potionName;
    public Text description;
    public Text cost;
    public Text inInventory;
    public Image imageDisplay;

    PotionObject[] potions;
    public Money money;
    int price;

    public Button shopButton;
    ColorBlock block;

    int currentAmount;

    Portrait portrait;

    // Use this for initialization
    void Start()
    {
		stats = GameObject.Find ("Player").GetComponent<PlayerStats> ();
        potions = GameObject.Find("Canvas").GetComponent<PotionList>().potions;

        portrait = GameObject.Find("portraitButton").GetComponent<Portrait>();

        price = potions[potionNumber].cost;

        block = new ColorBlock();
        block = shopButton.colors;

        setButton();
    }

    // Update is called once per frame
    void Update()
    {
        if (money.getMoney() >= price)
        {
            block.pressedColor = Color.gray;
            shopButton.colors = block;
        }
        else
        {
            block.pressedColor = Color.red;
            shopButton.colors = block;
        }
    }

    void setButton()
    {
        string priceString = potions[potionNumber].cost.ToString();

        potionName.text = potions[potionNumber].potionName;
        description.text = potions[potionNumber].potionDescription;
        cost.text = priceString;
        imageDisplay.sprite = potions[potionNumber].image;

        if (potionName.text == "Health Potion")
        {
            inInventory.text = stats.getHealthPot().ToString();
            // The count is parsed back from the label just written, and OnClick uses it to decide
            // whether a purchase is allowed.
            currentAmount = int.Parse(inInventory.text);
        }
        else if (potionName.text == "Strength Potion")
        {
            inInventory.text = stats.getStrengthPot().ToString();
            currentAmount = int.Parse(inInventory.text);
        }
        else if (potionName.text == "Defense Potion")
        {
            inInventory.text = stats.getDefensePot().ToString();
            currentAmount = int.Parse(inInventory.text);
        }
        else if (potionName.text == "Agility Potion")
        {
            inInventory.text = stats.getAgilityPot().ToString();
            currentAmount = int.Parse(inInventory.text);
        }

        // Five is the most a player can hold, and a full stack is shown in green.
        if (currentAmount >= 5)
            inInventory.color = Color.green;
        else
            inInventory.color = Color.grey;
    }

    public void OnClick()
    {
        if (money.getMoney() >= price)
        {

            // Holdings are capped at five per potion. Example: with 4 held, a purchase makes 5 and
            // the label turns green, and later clicks neither charge nor add anything.
            if (currentAmount < 5)
            {
                money.decreaseCoins(price);

                // The potion added is chosen by the slot's displayed name.
                if (potionName.text == "Health Potion")
				{
					stats.addHealthPot (1);
				}
                else if (potionName.text == "Strength Potion")
				{
					stats.addStrengthPot (1);
				}
                else if (potionName.text == "Defense Potion")
				{
					stats.addDefensePot (1);
				}
                else if (potionName.text == "Agility Potion")
				{
					stats.addAgilityPot (1);
				}
                setButton();
                portrait.setInventory();
            }
        }
        else
        { }
    }
}
