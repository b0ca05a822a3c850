// Stand-in for the Unity editor: menu items, the asset database and the selection.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace UnityEditor
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MenuItem : Attribute
    {
        public MenuItem(string itemName)
        {
            menuItem = itemName;
        }

        public string menuItem { get; private set; }
    }

    public static class AssetDatabase
    {
        /// <summary>
        /// Assets live only in memory here, keyed by their exact path string; Unity writes each
        /// created asset to a file in the project.
        /// </summary>
        static readonly Dictionary<string, UnityEngine.Object> assets = new Dictionary<string, UnityEngine.Object>();

        // Keeps the asset under its path, named after the file.
        public static void CreateAsset(UnityEngine.Object asset, string path)
        {
            asset.name = Path.GetFileNameWithoutExtension(path);
            assets[path] = asset;
        }

        public static T LoadAssetAtPath<T>(string path) where T : UnityEngine.Object
        {
            return assets.TryGetValue(path, out UnityEngine.Object asset) ? asset as T : null;
        }

        public static void SaveAssets()
        {
        }
    }

    public static class EditorUtility
    {
        public static void FocusProjectWindow()
        {
        }
    }

    public static class Selection
    {
        public static UnityEngine.Object activeObject { get; set; }
    }
}
