/*
 * Builds the item assets once, when the class is first used, as four fixed arrays of
 * ScriptableObject instances made by small factory methods. Each factory gives the asset's own
 * name and its type-specific name field the same string, derives a description from it, and
 * attaches a sprite named after the item. The order in each array is the order the shop lists
 * receive, and Scenes takes the first weapon and first shield as every player's defaults.
 */
using UnityEngine;

/// <summary>
/// The item assets, made once as the editor would keep them; the names are the ones the scripts test for.
/// </summary>
public static class Items
{
    /// <summary>
    /// Arguments are name, cost, minimum damage, maximum damage and attack speed; the three axes
    /// come first and the three swords after them.
    /// </summary>
    public static readonly WeaponStats[] Weapons =
    {
        Weapon("Basic Axe", 10, 2, 5, 2f),
        Weapon("Medium Axe", 40, 4, 8, 2.5f),
        Weapon("Heavy Axe", 80, 6, 12, 3f),
        Weapon("Short Sword", 8, 1, 4, 1f),
        Weapon("Long Sword", 50, 3, 9, 1.5f),
        Weapon("Katana", 120, 5, 11, 1f)
    };

    /// <summary>
    /// Arguments are name, cost and defense bonus; the Wood Shield costs 0.
    /// </summary>
    public static readonly ArmourStats[] Shields =
    {
        Shield("Wood Shield", 0, 1),
        Shield("Round Shield", 20, 2),
        Shield("Spider Shield", 35, 3),
        Shield("Stone Shield", 50, 4),
        Shield("Engraved Stone Shield", 70, 5),
        Shield("Plate Shield", 100, 6)
    };

    /// <summary>
    /// Arguments are name, the stat raised and cost; the buff amount is fixed at 15 for every
    /// potion.
    /// </summary>
    public static readonly PotionObject[] Potions =
    {
        Potion("Health Potion", "health", 25),
        Potion("Strength Potion", "strength", 20),
        Potion("Defense Potion", "defense", 20),
        Potion("Agility Potion", "agility", 20)
    };

    /// <summary>
    /// Each blessing names two stats, which may be the same one, as the Luck Blessing does; the
    /// cost is fixed at 50 for all three.
    /// </summary>
    public static readonly BlessingObject[] Blessings =
    {
        Blessing("Offense Blessing", "agility", "strength", 1),
        Blessing("Defense Blessing", "defense", "vitality", 1),
        Blessing("Luck Blessing", "luck", "luck", 1)
    };

    static WeaponStats Weapon(string name, int cost, int damageMin, int damageMax, float attackSpeed)
    {
        WeaponStats weapon = ScriptableObject.CreateInstance<WeaponStats>();
        weapon.name = weapon.weaponName = name;
        weapon.cost = cost;
        weapon.damageMin = damageMin;
        weapon.damageMax = damageMax;
        weapon.attackSpeed = attackSpeed;
        // For example, "Basic Axe" gives "A basic axe.".
        weapon.weaponDescription = "A " + name.ToLower() + ".";
        weapon.image = new Sprite(name);
        return weapon;
    }

    static ArmourStats Shield(string name, int cost, int defenseBonus)
    {
        ArmourStats shield = ScriptableObject.CreateInstance<ArmourStats>();
        shield.name = shield.armourName = name;
        shield.cost = cost;
        shield.defenseBonus = defenseBonus;
        shield.armourDescription = "A " + name.ToLower() + ".";
        shield.image = new Sprite(name);
        return shield;
    }

    static PotionObject Potion(string name, string stat, int cost)
    {
        PotionObject potion = ScriptableObject.CreateInstance<PotionObject>();
        potion.name = potion.potionName = name;
        potion.stat = stat;
        potion.buffAmount = 15;
        potion.cost = cost;
        potion.potionDescription = "Raises " + stat + ".";
        potion.image = new Sprite(name);
        return potion;
    }

    static BlessingObject Blessing(string name, string stat1, string stat2, int buffAmount)
    {
        BlessingObject blessing = ScriptableObject.CreateInstance<BlessingObject>();
        blessing.name = blessing.blessingName = name;
        blessing.stat1 = stat1;
        blessing.stat2 = stat2;
        blessing.buffAmount = buffAmount;
        blessing.cost = 50;
        blessing.blessingDescription = "Blesses " + stat1 + " and " + stat2 + " in the arena.";
        blessing.image = new Sprite(name);
        return blessing;
    }
}
