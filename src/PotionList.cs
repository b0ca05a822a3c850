/*
 * Component holding arrays of potion and blessing objects as public fields.
 */
using UnityEngine;

public class PotionList : MonoBehaviour
{
    public PotionObject[] potions;
    public BlessingObject[] blessings;
}
