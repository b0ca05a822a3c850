/*
 * Adds an Assets/Create menu entry that makes a new PotionObject asset at Assets/NewPotion.asset,
 * saves it and selects it in the Project window.
 */
using UnityEngine;
using UnityEditor;

public class CreatePotion {

	[MenuItem("Assets/Create/New Potion")]
    public static void MakePotion()
    {
        PotionObject asset = ScriptableObject.CreateInstance<PotionObject>();
        AssetDatabase.CreateAsset(asset, "Assets/NewPotion.asset");
        AssetDatabase.SaveAssets();
        EditorUtility.FocusProjectWindow();
        Selection.activeObject = asset;
    }
}
