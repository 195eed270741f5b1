// Does the engine's part: builds one small sea scene from the game's own classes, then walks the
// player to the school frame by frame and prints what the player would see.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static GameObject Make(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        return go;
    }

    static void Main()
    {
        Make("PersistentUserData").AddComponent<PersistentDataControl>();

        // The HUD: the get-closer image holding its Text under a panel, the win screen, the score board and the sounds.
        Transform hud = Make("HUD").transform;
        GameObject closer = Make("GetCloserImg", Make("Panel", hud).transform);
        closer.AddComponent<Image>();
        Text message = Make("Text", closer.transform).AddComponent<Text>();
        closer.AddComponent<GetCloser>();
        GameObject win = Make("WinScreen", hud);
        win.AddComponent<winScreen>();
        GameObject board = Make("ScoreBoard", hud);
        board.AddComponent<ScoreBoardManager>();
        ScoreBoardElem row = Make("scoreElemGoldFish", board.transform).AddComponent<ScoreBoardElem>();
        row.scoreTxt = Make("Score", row.transform).AddComponent<Text>();
        row.icon = Make("Icon", row.transform).AddComponent<Image>();
        row.type = FishType.GoldFish;
        GameObject sounds = Make("SoundManager");
        sounds.AddComponent<AudioSource>();
        sounds.AddComponent<AudioSource>();
        sounds.AddComponent<SoundManager>();

        GameObject player = Make("Player");
        player.tag = "Player";
        player.AddComponent<Player>();
        player.AddComponent<BoxCollider>();
        player.AddComponent<captureFish>();
        GameObject camera = Make("Main Camera", player.transform);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();

        // One school 15 units away: child 0 is the SchoolMove target, the fish come from a prefab.
        GameObject fishPrefab = Engine.Prefab(new GameObject("GoldFish"));
        fishPrefab.AddComponent<SchoolFishChild>().fishType = FishType.GoldFish;
        GameObject school = Make("School");
        school.transform.position = new Vector3(0, 1, 15);
        Make("Target", school.transform).AddComponent<SchoolMove>();
        SchoolFishController controller = school.AddComponent<SchoolFishController>();
        controller._childPrefab = new[] { fishPrefab.GetComponent<SchoolFishChild>() };
        controller.amount = 3;
        controller._schoolSpeed = 0.5f;
        controller._schoolMoveRange = 1;
        controller._schoolSize = new Vector3(1, 1, 1);
        controller._averageFishSpeed = 0.5f;

        string shown = "", score = "";
        bool won = false;
        for (int frame = 0; frame < 3000 && !won; frame++)
        {
            Engine.Step(0.02f);
            GameObject fish = CharacterManager.GetClosestSchoolFish(player.transform);
            if (fish != null)
                player.transform.position = Vector3.MoveTowards(player.transform.position, fish.transform.position, 0.1f);
            if (message.text != shown) Console.WriteLine("Message: " + (shown = message.text));
            if (row.scoreTxt.text != score) Console.WriteLine("Score: " + (score = row.scoreTxt.text));
            if (win.activeSelf != won) Console.WriteLine("Win screen: " + ((won = win.activeSelf) ? "on" : "off"));
        }
    }
}
