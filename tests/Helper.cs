using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the few objects that a scene would hold, each test on a clean engine.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        // The same draws every run: SchoolMove redraws until its point lies within 20 of the player.
        Random.InitState(7);
        // The help flags live in a static of the game for the whole run of the app.
        typeof(UImanager).GetField("help", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Dictionary<string, bool>());
    }

    protected static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        if (parent != null) go.transform.SetParent(parent);
        return go;
    }

    /// <summary>The kept data, the get-closer image under its panel, the sound manager and the score board; gives the shown text.</summary>
    protected static Text Hud()
    {
        Make("PersistentUserData").AddComponent<PersistentDataControl>();
        GameObject closer = Make("GetCloserImg", Make("Panel").transform);
        closer.AddComponent<Image>();
        Text text = Make("Text", closer.transform).AddComponent<Text>();
        closer.AddComponent<GetCloser>();
        GameObject sounds = Make("SoundManager");
        sounds.AddComponent<AudioSource>();
        sounds.AddComponent<AudioSource>();
        sounds.AddComponent<SoundManager>();
        Make("ScoreBoard").AddComponent<ScoreBoardManager>();
        return text;
    }

    /// <summary>The player, with the main camera at its position looking along z.</summary>
    protected static GameObject MakePlayer(float x = 0, float y = 0, float z = 0)
    {
        GameObject player = Make("Player", null, x, y, z);
        player.tag = "Player";
        player.AddComponent<BoxCollider>();
        player.AddComponent<Player>();
        GameObject camera = Make("Main Camera", player.transform, x, y, z);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return player;
    }

    /// <summary>The bonus button; gives its bonus-complete icon.</summary>
    protected static GameObject BonusButton()
    {
        GameObject icon = Make("BonusComplete");
        icon.SetActive(false);
        Make("BonusButton").AddComponent<bonusObjectiveScript>().bonusCompleteIcon = icon;
        return icon;
    }

    /// <summary>A school as a scene holds it: child 0 the SchoolMove target, the fish from a prefab.</summary>
    protected static SchoolFishController School(FishType type, float x, float z, int amount = 3)
    {
        GameObject prefab = Engine.Prefab(new GameObject(type.ToString()));
        prefab.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
        prefab.AddComponent<SchoolFishChild>().fishType = type;
        GameObject school = Make("School", null, x, 1, z);
        Make("Target", school.transform, x, 1, z).AddComponent<SchoolMove>();
        SchoolFishController controller = school.AddComponent<SchoolFishController>();
        controller._childPrefab = new[] { prefab.GetComponent<SchoolFishChild>() };
        controller.amount = amount;
        controller._schoolSpeed = 0.5f;
        controller._schoolMoveRange = 1;
        controller._schoolSize = Vector3.one;
        controller._averageFishSpeed = 100;
        controller._fishFearSpeed = 1;
        return controller;
    }

    /// <summary>A finger on the middle of the screen, the main camera turned to the target, for one frame.</summary>
    protected static void TouchOn(GameObject target)
    {
        Camera.main.transform.LookAt(target.transform.position);
        Input.touches = new[] { new Touch { position = new Vector2(Screen.width / 2f, Screen.height / 2f), phase = TouchPhase.Began } };
        Engine.Step();
        Input.touches = new Touch[0];
    }
}
