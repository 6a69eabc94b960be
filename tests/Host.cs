/*
 * Gives each test a fresh start: it resets the engine, the prefs and a few singletons, sends the
 * console to Log, then registers the scenes and loads one. Go and Count look up objects by name
 * among the scene's objects.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh start of the example's scenes, with the console captured.
public static class Host
{
    public const string Id = "com.renrivan.game.bbr2.unlockalllevels";
    public static StringWriter Log;

    public static void Start(string scene, Action setup = null)
    {
        Engine.Clear();
        PlayerPrefs.DeleteAll();
        AndroidPlugin.Core.amazon = false;
        ShopManager.Instance.AnPopupIsOpen = false;
        Console.SetOut(Log = new StringWriter());
        // Setup runs after the reset and before the scenes are registered and built.
        if (setup != null) setup();
        Scenes.Register();
        Program.Load(scene);
    }

    public static GameObject Go(string name)
    {
        // Gives null when no object has that name. Prefabs are not searched.
        return (GameObject)Resources.FindObjectsOfTypeAll(typeof(GameObject)).FirstOrDefault(o => o.name == name);
    }

    public static int Count(string name)
    {
        return Resources.FindObjectsOfTypeAll(typeof(GameObject)).Count(o => o.name == name);
    }
}
