/*
 * Keeps the coin count in a static field, so every Money instance shares it and it survives scene
 * loads. Each instance shows the count in its own label.
 */
using UnityEngine;
using UnityEngine.UI;

public class Money : MonoBehaviour {

    public Text coinAmount;
    static int coins = 0;

	// Use this for initialization
	void Start () {
        coinAmount.text = coins.ToString();
	}
	
	public void increaseCoins(int amount)
    {
        coins += amount;
        coinAmount.text = coins.ToString();
    }

    public void decreaseCoins(int amount)
    {
        coins -= amount;
        // Spending more than is held sets the count to 0: 10 coins minus 15 leaves 0.
        if (coins <= 0)
            coins = 0;

        coinAmount.text = coins.ToString();
    }

    public int getMoney()
    {
        return coins;
    }
}
