/*
 * Asset data for one weapon: its name, price, description, sprite, attack speed and damage range.
 */
using UnityEngine;

[System.Serializable]
public class WeaponStats : ScriptableObject
{
    public string weaponName;
    public int cost;
    public string weaponDescription;
    public Sprite image;
    public float attackSpeed;
    public int damageMin;
    public int damageMax;
}
