using UnityEngine;

/// <summary>
/// Gives the enemy named Enemy a random name, parts and colour when the scene starts.
/// </summary>
public class RandomAppearance : MonoBehaviour
{
    //Seperate list of enemy apperance sprite components
    public Sprite[] heads;
    public Sprite[] faces;
    public Sprite[] weapons;
    public Sprite[] legs;
    public Sprite[] shields;

    public static SpriteRenderer head;
    public static SpriteRenderer face;
    private SpriteRenderer body;
    private SpriteRenderer legR;
    private SpriteRenderer legL;
    private SpriteRenderer arm;
    private SpriteRenderer forearm;
    private SpriteRenderer weapon;
    private SpriteRenderer shield;
    public static Color randomColor;

    // Retrieve a random enemy name from a list of names, using this method.
    public TextAsset nameFile;
    public string[] nameList;
    private string randomName;

    void Start()
    {
        fetchNames();
        generate();
    }

    void fetchNames() 
    {
        // One name per line; a trailing newline leaves an empty last entry that can be chosen.
        nameList = nameFile.text.Split(new char[] {'\n'});
        // The int Random.Range excludes the upper bound, so every index is valid; this needs at
        // least one entry.
        randomName = nameList[Random.Range(0, nameList.Length)];
    }
    void generate() 
    {
        //select an index at random to assign the enemy a random name and unique appearance fron the arrays listed above
        GameObject enemy = GameObject.Find("Enemy");

        // Scenes with no Enemy object are skipped; each sprite array must be non-empty when one
        // exists.
        if (enemy != null ) 
        {
            setEnemyAppearance enemyLooks = enemy.GetComponent<setEnemyAppearance>();
            enemyLooks.setName(randomName);
            enemyLooks.setFace(faces[Random.Range(0, faces.Length)]);
            enemyLooks.setHead(heads[Random.Range(0, heads.Length)]);
            enemyLooks.setLegs(legs[Random.Range(0, legs.Length)]);
            enemyLooks.setShield(shields[Random.Range(0, shields.Length)]);
            enemyLooks.setWeapon(weapons[Random.Range(0, weapons.Length)]);
            // Each channel is random from 0 to 1 and the result is fully opaque.
            enemyLooks.setColor(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
            enemyLooks.generated();
        }
    }
}
