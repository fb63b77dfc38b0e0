using GoatGuideHuntress;
using RoR2;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The plug-in's state is static: it is started once, as the example starts it.</summary>
public class GameFixture
{
    public readonly GameObject body = Host.CreateGame();
    public readonly GameObject model;
    public readonly int skinsAfterStart;

    public GameFixture()
    {
        model = body.GetComponent<ModelLocator>().modelTransform.gameObject;
        Host.LoadPlugin();
        skinsAfterStart = model.GetComponent<ModelSkinController>().skins.Length;
        BodyCatalog.availability.MakeAvailable();
    }

    public SkinDef Skin(string name) => model.GetComponent<ModelSkinController>().skins.Single(skin => skin.name == name);

    /// <summary>What the plug-in logs while the action runs.</summary>
    public static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    /// <summary>Runs the plug-in's body catalog step again on other bodies, then puts the example's body back.</summary>
    public string LogBodyCatalogInit(params GameObject[] bodies)
    {
        BodyCatalog.SetBodyPrefabs(bodies);
        try { return Log(() => typeof(GoatGuideHuntressPlugin).GetMethod("BodyCatalogInit", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null)); }
        finally { BodyCatalog.SetBodyPrefabs(new[] { body }); }
    }
}

[CollectionDefinition("Plug-in")]
public class PluginCollection : ICollectionFixture<GameFixture> { }
