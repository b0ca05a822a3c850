/*
 * Asset data for one armour: its name, price, description, sprite and defense bonus.
 */
using UnityEngine;

[System.Serializable]
public class ArmourStats : ScriptableObject {

    public string armourName;
    public int cost;
    public string armourDescription;
    public Sprite image;
    public int defenseBonus;
}
