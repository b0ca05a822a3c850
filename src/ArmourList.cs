/*
 * Holds the armour assets that shop slots look up by armourNumber.
 */
using UnityEngine;

public class ArmourList : MonoBehaviour {

    public ArmourStats[] armours;

}
