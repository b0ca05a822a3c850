/*
 * Drives one blessing shop slot. Start caches PlayerStats, the blessings array from the Canvas
 * PotionList and the Portrait on portraitButton, then fills the slot from
 * blessings[blessingNumber]. OnClick grants the blessing that matches the slot's displayed name,
 * if the player can afford it and doesn't hold it yet, and charges for it. It then redraws the
 * slot and the portrait's inventory. A blessing the player already holds is shown with a dark
 * green normal colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlessingShopButton : MonoBehaviour
{
    BlessingObject[] blessings;
	public PlayerStats stats;

    public int blessingNumber;

    public Text blessingName;
    public Text description;
    public Text cost;
    public Image imageDisplay;

    public Money money;

    int price;

    public Button shopButton;
    ColorBlock block;
    public bool activated = false;

    Color color;

    Portrait portrait;

   

    // Use this for initialization
    void Start()
    {
		stats = GameObject.Find ("Player").GetComponent<PlayerStats> ();
        blessings = GameObject.Find("Canvas").GetComponent<PotionList>().blessings;

        portrait = GameObject.Find("portraitButton").GetComponent<Portrait>();

        price = blessings[blessingNumber].cost;

        block = new ColorBlock();
        block = shopButton.colors;

        // Normal colour for slots whose blessing the player already holds; its components are in
        // the 0–1 range.
        color = new Color(0.04f, 0.4f, 0.16f);

        setButton();
    }

    // Update is called once per frame
    void Update()
    {
        // The press colour depends only on coins, so a blessing already held still flashes gray
        // when the player can afford it.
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
        string priceString = blessings[blessingNumber].cost.ToString();

        blessingName.text = blessings[blessingNumber].blessingName;
        description.text = blessings[blessingNumber].blessingDescription;
        cost.text = priceString;
        imageDisplay.sprite = blessings[blessingNumber].image;

        // Slots are identified by their displayed name text, so the owned colour only appears when
        // the name matches one of these three exactly.
        if (blessingName.text == "Offense Blessing" && stats.getOffenseBlessing())
        {
            block.normalColor = color;
            block.highlightedColor = Color.green;
            shopButton.colors = block;
        }
        else if (blessingName.text == "Defense Blessing" && stats.getDefenseBlessing())
        {
            block.normalColor = color;
            block.highlightedColor = Color.green;
            shopButton.colors = block;
        }
        else if (blessingName.text == "Luck Blessing" && stats.getLuckBlessing())
        {
            block.normalColor = color;
            block.highlightedColor = Color.green;
            shopButton.colors = block;
        }
    }

    public void OnClick()
    {
        if (money.getMoney() >= price)
        {
			// Each blessing can be bought once: the held check prevents a second charge, but
			// setButton and setInventory still run afterwards.
			if (blessingName.text == "Offense Blessing" && !stats.getOffenseBlessing()) {
				stats.setOffenseBlessing (true);
                money.decreaseCoins(price);
            }
			else if (blessingName.text == "Defense Blessing" && !stats.getDefenseBlessing()) {
				stats.setDefenseBlessing (true);
                money.decreaseCoins(price);
            }
			else if (blessingName.text == "Luck Blessing" && !stats.getLuckBlessing()) {
				stats.setLuckBlessing (true);
                money.decreaseCoins(price);
            }

            setButton();
            portrait.setInventory();
        }
        else
        { }
    }
}
