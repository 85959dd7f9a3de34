using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;

/// <summary>
/// The scenes' root objects, as the editor held them: which object carries which component, what
/// starts active, and the few references the editor set and the code never does. The rest of each
/// scene's wiring is the stand-in serializer's (Wiring.Fill).
/// </summary>
public static class Scenes
{
    public const string Title = "00-Title";

    public static void Build(string scene)
    {
        switch (scene)
        {
            case Title: BuildTitle(LoadGameType.StartPanel); break;
            case "02-Main": BuildTitle(LoadGameType.RestartPanel); break;
            case "01-GameScene": BuildGame(); break;
            default: Root(scene, typeof(Entry)); break;
        }
    }

    /// <summary>A root object carrying the given components, filled by the serializer; left inactive until Open.</summary>
    static GameObject Root(string name, params Type[] components)
    {
        GameObject root = new GameObject(name);
        root.SetActive(false);
        foreach (Type type in components) root.AddComponent(type);
        Wiring.Fill(root);
        return root;
    }

    /// <summary>The child made for a serialized field, given the component the editor put on it.</summary>
    static T Carry<T>(GameObject field) where T : Component
    {
        T component = field.GetComponent<T>() ?? field.AddComponent<T>();
        Wiring.Fill(field);
        return component;
    }

    static void Show(params Component[] components)
    {
        foreach (Component c in components) c.gameObject.SetActive(true);
    }

    static void BuildTitle(LoadGameType type)
    {
        GameObject ads = Root("AdManager", typeof(AdManager));
        GameObject canvas = Root("Canvas", typeof(LoadGamePanel));
        LoadGamePanel panel = canvas.GetComponent<LoadGamePanel>();
        panel.ThisLoadGameType = type;
        Carry<UnlockPanel>(panel.unlockPanel);
        ads.SetActive(true);
        canvas.SetActive(true);
    }

    static void BuildGame()
    {
        Type[] managers =
        {
            typeof(SoundManager), typeof(AdManager), typeof(Player), typeof(InventoryManager), typeof(DialogeManeger),
            typeof(ClassEventManager), typeof(CharacterManager), typeof(FarmManager), typeof(FishingManager),
            typeof(CardSystem), typeof(GameSceanManager), typeof(UIPanelManager), typeof(GameManager),
        };
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        List<GameObject> roots = managers.Select(t => Root(t.Name, t)).ToList();
        foreach (GameObject root in roots) root.SetActive(true);
    }
}
