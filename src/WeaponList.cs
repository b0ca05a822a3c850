/*
 * Weapon array that WeaponShopButton reads from the object named Canvas.
 */
using UnityEngine;

public class WeaponList : MonoBehaviour
{
    public WeaponStats[] weapons;
}
