/*
 * Adds an Assets/Create menu entry that makes a new BlessingObject asset at
 * Assets/NewBlessing.asset, saves it and selects it in the Project window.
 */
using UnityEngine;
using UnityEditor;

public class CreateBlessing {

    [MenuItem("Assets/Create/New Blessing")]
    public static void MakeBlessing()
    {
        BlessingObject asset = ScriptableObject.CreateInstance<BlessingObject>();
        AssetDatabase.CreateAsset(asset, "Assets/NewBlessing.asset");
        AssetDatabase.SaveAssets();
        EditorUtility.FocusProjectWindow();
        Selection.activeObject = asset;
    }
}
