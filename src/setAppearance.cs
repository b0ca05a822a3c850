/*
 * Keeps the player's chosen face, head and leg sprites and body colour in static fields so they
 * carry over between scenes, and applies them to the SpriteRenderers on this object's children.
 * The setters only store a sprite. refresh copies the stored sprites to the renderers once
 * creationDone has set the created flag. Awake binds the renderers again and reapplies the stored
 * sprites and colour, so every scene with this component shows the same character.
 */
using UnityEngine;

public class setAppearance : MonoBehaviour {

    static Sprite curFace;
    static Sprite curHead;
    static Sprite curLegs;
    static Sprite curPot;

    /// <summary>
    /// These renderer references are static and each Awake overwrites them, so they point at the
    /// children of the instance that woke most recently.
    /// </summary>
    public static SpriteRenderer head;
    public static SpriteRenderer face;
    public static SpriteRenderer body;
    public static SpriteRenderer legR;
    public static SpriteRenderer legL;
    public static SpriteRenderer arm;
    public static SpriteRenderer forearm;
    public static SpriteRenderer pot;

    static bool created = false;
    /// <summary>
    /// The colour starts as white, which leaves the sprites untinted until a colour is chosen.
    /// </summary>
    static float curRed = 1f;
    static float curGreen = 1f;
    static float curBlue = 1f;

    void Awake() {
        face = transform.FindChild("face").gameObject.GetComponent<SpriteRenderer>();
        body = transform.FindChild("body").gameObject.GetComponent<SpriteRenderer>();
        head = transform.FindChild("head").gameObject.GetComponent<SpriteRenderer>();
        arm = transform.FindChild("arm").gameObject.GetComponent<SpriteRenderer>();
        forearm = transform.FindChild("forearm").gameObject.GetComponent<SpriteRenderer>();
        legR = transform.FindChild("legR").gameObject.GetComponent<SpriteRenderer>();
        legL = transform.FindChild("legL").gameObject.GetComponent<SpriteRenderer>();

        refresh();
        addColor(curRed, curGreen, curBlue);
    }

    public void refresh()
    {
        // Until creation is done, the renderers keep the sprites placed in the scene.
        if (created == true)
        {
            face.sprite = curFace;
            head.sprite = curHead;
            legR.sprite = curLegs;
            legL.sprite = curLegs;
        }
    }
    
    public void addColor(float red, float green, float blue)
    {
        curRed = red;
        curGreen = green;
        curBlue = blue;

        // The face is left untinted; only the head, body, legs and arms take the colour.
        head.color = new Color(red, green, blue, 1f);
        body.color = new Color(red, green, blue, 1f);
        legR.color = new Color(red, green, blue, 1f);
        legL.color = new Color(red, green, blue, 1f);
        arm.color = new Color(red, green, blue, 1f);
        forearm.color = new Color(red, green, blue, 1f);
    }

    public void setFace(Sprite newFace)
    {
        curFace = newFace;
    }

    public void setHead(Sprite newHead)
    {
        curHead = newHead;
    }

    public void setLegs(Sprite newLegs)
    {
        curLegs = newLegs;
    }

    public void setPot(Sprite newPot)
    {
        curPot = newPot;
    }

    public void creationDone()
    {
        created = true;
    }

    public Sprite getHead()
    {
        return curHead;
    }

    public Sprite getFace()
    {
        return curFace;
    }

    public Color getColor()
    {
        return new Color(curRed, curGreen, curBlue, 1f);
    }
    
}
