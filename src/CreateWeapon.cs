/*
 * Adds an Assets/Create menu entry that makes a new WeaponStats asset at Assets/NewWeapon.asset,
 * saves it and selects it in the Project window.
 */
using UnityEngine;
using UnityEditor;

public class CreateWeapon {

    [MenuItem("Assets/Create/New Weapon")]
    public static void MakeWeapon()
    {
        WeaponStats asset = ScriptableObject.CreateInstance<WeaponStats>();
        AssetDatabase.CreateAsset(asset, "Assets/NewWeapon.asset");
        AssetDatabase.SaveAssets();
        EditorUtility.FocusProjectWindow();
        Selection.activeObject = asset;
    }
}
