/*
 * Adds an Assets/Create menu entry that makes a new ArmourStats asset at Assets/NewArmour.asset,
 * saves it and selects it in the Project window.
 */
using UnityEngine;
using UnityEditor;

public class CreateArmour : MonoBehaviour {

    [MenuItem("Assets/Create/New Armour")]
    public static void MakeArmour()
    {
        ArmourStats asset = ScriptableObject.CreateInstance<ArmourStats>();
        AssetDatabase.CreateAsset(asset, "Assets/NewArmour.asset");
        AssetDatabase.SaveAssets();
        EditorUtility.FocusProjectWindow();
        Selection.activeObject = asset;
    }
}
