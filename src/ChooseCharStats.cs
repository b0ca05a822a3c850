/*
 * Manages the character creator's stats. The five attributes start at 5 with 10 points
 * unallocated, and buttons move single points between the pool and an attribute. After every
 * change the labels are redrawn and setStats copies the name and all five values to the
 * PlayerStats on CharacterDisplay. playerName and unallocated are static so that DoneButton can
 * check them before leaving the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseCharStats : MonoBehaviour {

    public Text vitText;
    public Text strText;
    public Text defText; 
    public Text agiText; 
    public Text lucText; 
    public Text unalocText;

    /// <summary>
    /// Stays null until change_name runs; DoneButton treats null as no name entered.
    /// </summary>
    public static string playerName;
    int vitality;
    int strength;
    int defense;
    int agility;
    int luck;
    public static int unallocated;

    PlayerStats stats;

	// Use this for initialization
	void Start () {
        vitality = 5;
        strength = 5;
        defense = 5;
        agility = 5;
        luck = 5;
        unallocated = 10;

        stats = GameObject.Find("CharacterDisplay").GetComponent<PlayerStats>();

        updateScore();
        setStats();
	}

    public void setStats()
    {
        stats.setName(playerName);
        stats.setVitality(vitality);
        stats.setStrength(strength);
        stats.setDefense(defense);
        stats.setAgility(agility);
        stats.setLuck(luck);
        // wasCreated is called on every push, so it runs many times during creation, not only at
        // the end.
        stats.wasCreated();

    }

    private void updateScore()
    {
        unalocText.text = "Unallocated: " + unallocated.ToString();
        vitText.text = "Vitality: " + vitality.ToString();
        strText.text = "Strength: " + strength.ToString();
        defText.text = "Defense: " + defense.ToString();
        agiText.text = "Agility: " + agility.ToString();
        lucText.text = "Luck: " + luck.ToString();
    }

    public void randomStats()
    {
        // a is the pool of 30 points to hand out. Each attribute starts at 1, so the total is 35,
        // the same as the five 5s plus 10 set in Start.
        int a = 30;
        int b = 1;
        int d = 1;
        int g = 1;
        int r = 1;
        int x = 1;

        int z;
        // Range(1, 6) returns 1–5, one value per attribute.
        int y = Random.Range(1, 6);

        while (a != 0)
        {
            if (y == 1)
            {
                //splits stats points unevenly
                if (a > 4)
                {
                    z = Random.Range(1, 3);
                }
                else
                    z = Random.Range(1, a + 1);

                b += z;
                a -= z;
            }
            if (y == 2)
            {
                if (a > 4)
                {
                    z = Random.Range(1, 3);
                }
                else
                    z = Random.Range(1, a + 1);

                d += z;
                a -= z;
            }
            if (y == 3)
            {
                if (a > 4)
                {
                    z = Random.Range(1, 3);
                }
                else
                    z = Random.Range(1, a + 1);

                g += z;
                a -= z;
            }
            if (y == 4)
            {
                if (a > 4)
                {
                    z = Random.Range(1, 3);
                }
                else
                    z = Random.Range(1, a + 1);

                r += z;
                a -= z;
            }
            if (y == 5)
            {
                if (a > 4)
                {
                    z = Random.Range(1, 3);
                }
                else
                    z = Random.Range(1, a + 1);

                x += z;
                a -= z;
            }
            y = Random.Range(1, 6);
        }

        vitality = b;
        strength = d;
        defense = g;
        agility = r;
        luck = x;
        // This is always 0 here, so a randomized character can leave the scene at once if it has a
        // name.
        unallocated = a;

        updateScore();
        setStats();
    }

    /// <summary>
    /// Stores the name and hands it to PlayerStats at once, so it counts whenever it is typed.
    /// </summary>
    public void change_name(string newName)
    {
        ChooseCharStats.playerName = newName;
        stats.setName(newName);
    }

    /// <summary>
    /// Each increment spends one pool point and does nothing when the pool is empty, so the sum of
    /// the attributes and the pool stays the same.
    /// </summary>
    public void inc_vit()
    {
        if (unallocated > 0)
        {
            unallocated--;
            vitality++;

            updateScore();
            setStats();
        }
    }

    public void inc_str()
    {
        if (unallocated > 0)
        {
            unallocated--;
            strength++;

            updateScore();
            setStats();
        }
    }

    public void inc_def()
    {
        if (unallocated > 0)
        {
            unallocated--;
            defense++;

            updateScore();
            setStats();
        }
    }

    public void inc_agi()
    {
        if (unallocated > 0)
        {
            unallocated--;
            agility++;

            updateScore();
            setStats();
        }
    }

    public void inc_luc()
    {
        if (unallocated > 0)
        {
            unallocated--;
            luck++;

            updateScore();
            setStats();
        }
    }

    public void dec_str()
    {
        // Decrements stop at 1, so no attribute can fall to 0. Each point taken off goes back to
        // the pool.
        if (strength > 1)
        {
            strength--;
            unallocated++;

            updateScore();
            setStats();
        }
    }

    public void dec_vit()
    {
        if (vitality > 1)
        {
            vitality--;
            unallocated++;

            updateScore();
            setStats();
        }
    }

    public void dec_def()
    {
        if (defense > 1)
        {
            defense--;
            unallocated++;

            updateScore();
            setStats();
        }
    }

    public void dec_agi()
    {
        if (agility > 1)
        {
            agility--;
            unallocated++;

            updateScore();
            setStats();
        }
    }

    public void dec_luc()
    {
        if (luck > 1)
        {
            luck--;
            unallocated++;

            updateScore();
            setStats();
        }
    }
}
