/*
 * Steps through head, face and leg sprite options and colour values for the character creator, and
 * pushes every change to the setAppearance on CharacterDisplay. Each next method wraps its index
 * to zero after the end of its array. updateLooks then hands the three chosen sprites over and
 * redraws.
 */
using UnityEngine;

public class ChooseCharLook : MonoBehaviour {

    public Sprite[] headOptions;
    public Sprite[] faceOptions;
    public Sprite[] legOptions;

    public float red;
    public float green;
    public float blue;

    int curHead;
    int curFace;
    int curLegs;

    setAppearance playerLooks;

	// Use this for initialization
	void Start () {
        playerLooks = GameObject.Find("CharacterDisplay").GetComponent<setAppearance>();

        curFace = 0;
        curHead = 0;
        curLegs = 0;
        red = 128;
        green = 128;
        blue = 128;

        updateLooks();
	}

    public void updateLooks()
    {
        playerLooks.setFace(faceOptions[curFace]);
        playerLooks.setHead(headOptions[curHead]);
        playerLooks.setLegs(legOptions[curLegs]);

        // refresh only draws once creation is marked done, and creationDone runs after it. On a
        // first run, the call in Start therefore only sets the flag, and the sprites appear from
        // the next call on.
        playerLooks.refresh();
        playerLooks.creationDone();
    }

    public void nextFace()
    {
        if (curFace >= faceOptions.Length - 1)
        {
            curFace = 0;
        }
        else
        {
            curFace++;
        }
        // Moving to any face other than index 7 resets the head to index 0.
        if(curFace != 7)
        {
            curHead = 0;
        }

        updateLooks();
    }

    public void nextHead()
    {
        if (curHead >= headOptions.Length - 1)
        {
            curHead = 0;
        }
        else
        {
            curHead++;
        }
        // Choosing one of the last five heads forces the face to index 7.
        if (curHead >= headOptions.Length - 5)
        {
            curFace = 7;
        }
        updateLooks();
    }

    public void nextLegs()
    {
        if (curLegs >= legOptions.Length - 1)
        {
            curLegs = 0;
        }
        else
        {
            curLegs++;
        }

        updateLooks();
    }

    public void randomAppearance()
    {
        // Integer Random.Range excludes its maximum, so heads are 0–1, faces 0–6 and legs 0–8. The
        // float colour draws cover 0–1 inclusive.
        curHead = Random.Range(0, 2);
        curFace = Random.Range(0, 7);
        curLegs = Random.Range(0, 9);

        playerLooks.addColor(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));

        updateLooks();
    }

    public void setRed(float newValue)
    {
        red = newValue;
        // All three stored channels are passed, so each slider changes only its own channel.
        playerLooks.addColor(red, green, blue);
    }

    public void setGreen(float newValue)
    {
        green = newValue;
        playerLooks.addColor(red, green, blue);
    }

    public void setBlue(float newValue)
    {
        blue = newValue;
        playerLooks.addColor(red, green, blue);
    }
}
