/*
 * Asset data for one potion: its name, the stat it affects, buff amount, price, description,
 * sprite and stored count.
 */
using UnityEngine;

[System.Serializable]
public class PotionObject : ScriptableObject
{
    public string potionName;
    public string stat;
    public int buffAmount;
    public int cost;
    public string potionDescription;
    public Sprite image;
    public int inInventory;
}
