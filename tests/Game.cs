using System;
using System.IO;
using System.Linq;
using OnePF;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh start of the example's game for each test; tests share the engine's statics.</summary>
public abstract class Game
{
    protected Game()
    {
        Environment.SetEnvironmentVariable("HOME", Directory.CreateTempSubdirectory().FullName);
        Engine.Reset();
        Application.reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        OpenIAB.paid = false;
        OpenIAB.purchases.Clear();
        Scenes.Register();
    }

    /// <summary>From "Splash" to the menu, past its wait.</summary>
    protected static void Start()
    {
        Engine.Load("Splash");
        Engine.Run(3);
    }

    protected static GameObject Find(string name) => Engine.roots.SelectMany(Engine.Tree).FirstOrDefault(g => g.name == name && g.activeInHierarchy);

    protected static void Click(string name) => Engine.Tap(Find(name).GetComponent<Button>());
    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
    protected static string Sprite(GameObject go) => go.GetComponent<Image>().sprite.name;
}
