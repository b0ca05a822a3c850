/*
 * Calls the four asset menu commands in turn and checks that each saves an asset of its type at a
 * fixed path under Assets, selects it, and sits under Assets/Create/New.
 */
using System;
using UnityEditor;
using Xunit;

public class EditorTests
{
    [Fact]
    public void MenuItemsMakeAndSelectEachNewAsset()
    {
        (Action make, string path, Type type)[] items =
        {
            (CreateWeapon.MakeWeapon, "Assets/NewWeapon.asset", typeof(WeaponStats)),
            (CreateArmour.MakeArmour, "Assets/NewArmour.asset", typeof(ArmourStats)),
            (CreatePotion.MakePotion, "Assets/NewPotion.asset", typeof(PotionObject)),
            (CreateBlessing.MakeBlessing, "Assets/NewBlessing.asset", typeof(BlessingObject))
        };
        foreach ((Action make, string path, Type type) in items)
        {
            make();
            UnityEngine.Object asset = AssetDatabase.LoadAssetAtPath<UnityEngine.Object>(path);
            Assert.IsType(type, asset);
            Assert.Same(asset, Selection.activeObject);
            // The menu path is read by reflection from the MenuItem attribute on the method behind
            // each delegate.
            Assert.StartsWith("Assets/Create/New ", ((MenuItem)Attribute.GetCustomAttribute(make.Method, typeof(MenuItem))).menuItem);
        }
    }
}
