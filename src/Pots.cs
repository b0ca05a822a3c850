/*
 * Four static potion counters that every Pots instance shares, each raised or lowered by the given
 * amount.
 */
using UnityEngine;

public class Pots : MonoBehaviour
{

    /// <summary>
    /// Static ints default to 0, so all four counters start empty.
    /// </summary>
    static int HealthPot = 0;
    static int StrengthPot;
    static int DefencePot;
    static int AgilityPot;

    // Use this for initialization
    void Start()
    {

    }

    public void increaseHealthPot(int amount)
    {
        HealthPot += amount;
    }

    public void increaseStrengthPot(int amount)
    {
        StrengthPot += amount;
    }

    public void increaseDefencePot(int amount)
    {
        DefencePot += amount;
    }

    public void increaseAgilityPot(int amount)
    {
        AgilityPot += amount;
    }

    public void decreaseHealthPot(int amount)
    {
        // The decrease methods apply no lower bound, so subtracting more than is held gives a
        // negative count.
        HealthPot -= amount;
    }

    public void decreaseStrengthPot(int amount)
    {
        StrengthPot -= amount;
    }

    public void decreaseDefencePot(int amount)
    {
        DefencePot -= amount;
    }

    public void decreaseAgilityPot(int amount)
    {
        AgilityPot -= amount;
    }

}
