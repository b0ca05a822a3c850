/*
 * Holds one enemy's look in static fields. The setters store sprites, a colour and a name, and
 * generated marks the set as complete. When an object with this script starts after that,
 * setAppearance binds its child renderers and applies the stored face, head, leg, weapon and
 * shield sprites and the colour. Because the data is static, it outlives the object that set it.
 */
using UnityEngine;

public class setEnemyAppearance : MonoBehaviour {

    public static Sprite head;
    public static Sprite face;
    public static Color color;
    static Sprite legs;
    static Sprite weapon;
    static Sprite shield;
    static Sprite arm;
    static Sprite forearm;
    static float red;
    static float green;
    static float blue;
    public static string enemyName;

    /// <summary>
    /// This flag is static, so once set it stays true for every later Start.
    /// </summary>
    static bool isGenerated = false;

    public static SpriteRenderer faceR;
    public static SpriteRenderer bodyR;
    public static SpriteRenderer headR;
    public static SpriteRenderer armR;
    public static SpriteRenderer forearmR;
    public static SpriteRenderer legR;
    public static SpriteRenderer legL;
    public static SpriteRenderer weaponR;
    public static SpriteRenderer shieldR;

    void Start()
    {
        // Without generated, Start leaves the sprites and colours placed in the scene.
        if(isGenerated)
            setAppearance(); 
    }

    void setAppearance()
    {
        faceR = transform.FindChild("face").gameObject.GetComponent<SpriteRenderer>();
        bodyR = transform.FindChild("body").gameObject.GetComponent<SpriteRenderer>();
        headR = transform.FindChild("head").gameObject.GetComponent<SpriteRenderer>();
        armR = transform.FindChild("arm").gameObject.GetComponent<SpriteRenderer>();
        forearmR = transform.FindChild("forearm").gameObject.GetComponent<SpriteRenderer>();
        legR = transform.FindChild("legR").gameObject.GetComponent<SpriteRenderer>();
        legL = transform.FindChild("legL").gameObject.GetComponent<SpriteRenderer>();
        weaponR = transform.FindChild("weapon").gameObject.GetComponent<SpriteRenderer>();
        shieldR = transform.FindChild("shield").gameObject.GetComponent<SpriteRenderer>();

        faceR.sprite = face;
        headR.sprite = head;
        legR.sprite = legs;
        legL.sprite = legs;
        weaponR.sprite = weapon;
        shieldR.sprite = shield;

        // The colour goes to the head, body, legs and arms; the face, weapon and shield keep their
        // own colours.
        headR.color = new Color(red, green, blue, 1f);
        bodyR.color = new Color(red, green, blue, 1f);
        legR.color = new Color(red, green, blue, 1f);
        legL.color = new Color(red, green, blue, 1f);
        armR.color = new Color(red, green, blue, 1f);
        forearmR.color = new Color(red, green, blue, 1f);
    }

    public void setFace(Sprite newFace)
    {
        face = newFace;
    }
    
    public void setHead(Sprite newHead)
    {
        head = newHead;
    }

    public void setLegs(Sprite newLegs)
    {
        legs = newLegs;
    }

    public void setWeapon(Sprite newWeapon)
    {
        weapon = newWeapon;
    }

    public void setShield(Sprite newShield)
    {
        shield = newShield;
    }

    public void setColor(float r, float g, float b)
    {
        red = r;
        green = g;
        blue = b;

        // The three-argument Color constructor sets alpha to 1, the same alpha getColor returns.
        color = new Color(r, g, b);
    }

    public void setName(string name)
    {
        enemyName = name;
    }

    public void generated()
    {
        isGenerated = true;
    }

    public Color getColor()
    {
        return new Color(red, green, blue, 1f);
    }
}
