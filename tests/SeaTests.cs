/*
 * Tests the sea level: catching schools, the score board, touch and mouse interactions, bonuses
 * and friends, creature movement, and sharks. Each test builds its scene with the base helpers
 * (Hud, MakePlayer, School, BonusButton, TouchOn) and the local Row, Touchable and Puffer
 * fixtures, then steps frames. It asserts on the HUD text that Hud returns, on PlayerPrefs, on
 * active flags and on positions. Several tests move the player or a creature directly between
 * steps to cross a distance threshold instead of waiting for movement.
 */
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SeaTests : SceneTest
{
    /// <summary>
    /// Adds a score row for one fish type under UImanager's score board, with its own Text for the
    /// score and an Image for the icon.
    /// </summary>
    static ScoreBoardElem Row(FishType type)
    {
        ScoreBoardElem row = Make("Row", UImanager.getScoreBoard().transform).AddComponent<ScoreBoardElem>();
        row.scoreTxt = Make("Score", row.transform).AddComponent<Text>();
        row.icon = row.gameObject.AddComponent<Image>();
        row.type = type;
        return row;
    }

    [Fact]
    public void WalkingUpToEverySchoolCatchesThemAndWins()
    {
        Text shown = Hud();
        GameObject win = Make("WinScreen");
        win.AddComponent<winScreen>();
        ScoreBoardElem row = Row(FishType.GoldFish);
        Make("HelpManager").AddComponent<helpManager>();
        GameObject player = MakePlayer();
        player.AddComponent<captureFish>();
        // One gold school is placed 2 units from the player and one 15 units away, so only the
        // near one is caught on the first steps.
        SchoolFishController near = School(FishType.GoldFish, 0, 2);
        School(FishType.GoldFish, 0, -15);

        // Two steps pass: one to catch the near school, and one for the help that follows it.
        Engine.Step();
        Engine.Step();
        // "You caught a school", then the one-fish help over it.
        Assert.Equal("Your school follows you. Catch the other schools!", shown.text);
        Assert.True(UImanager.getSoundManager().GetComponents<AudioSource>()[1].isPlaying);
        Assert.True(near.transform.GetChild(0).GetComponent<SchoolMove>().isFollowingPlayer());
        Assert.False(near.transform.GetChild(2).gameObject.activeSelf);
        // After the catch, the school's child 2 is hidden and child 1 is scaled to a third.
        Assert.Equal(1 / 3f, near.transform.GetChild(1).localScale.x, 3);
        // "1/2" reads as one of two gold schools caught. The win screen stays hidden while a
        // school is still free.
        Assert.Equal("1/2", row.scoreTxt.text);
        Assert.False(win.activeSelf);

        // The player is moved onto the remaining school. The next step catches it, and one more
        // step shows the win screen and hides the HUD text's grandparent panel.
        player.transform.position = CharacterManager.GetClosestSchoolFish(player.transform).transform.position;
        Engine.Step();
        Assert.Equal("You caught a school", shown.text);
        Engine.Step();
        Assert.True(win.activeSelf);
        Assert.False(shown.transform.parent.parent.gameObject.activeSelf);
        // A shark tagged Shark is placed 3 units from the player at height 1. Within 1.1 s the
        // first AudioSource on the sound manager plays.
        Make("Shark", null, player.transform.position.x + 3, 1, player.transform.position.z).tag = "Shark";
        Engine.Run(1.1f);
        Assert.True(UImanager.getSoundManager().GetComponents<AudioSource>()[0].isPlaying);
    }

    [Fact]
    public void NoSchoolsNoWin()
    {
        Hud();
        GameObject win = Make("WinScreen");
        win.AddComponent<winScreen>();
        Row(FishType.GoldFish);
        MakePlayer().AddComponent<captureFish>();
        // With no schools at all, the counts never add up to a win, even after 0.1 s.
        Engine.Run(0.1f);
        Assert.False(win.activeSelf);
    }

    [Fact]
    public void SchoolsSwimNearThePlayerAndASharkScaresAwayTheCaughtOne()
    {
        Text shown = Hud();
        GameObject player = MakePlayer();
        player.AddComponent<captureFish>();
        SchoolFishController school = School(FishType.DragonFish, 5, 5, 4);
        school.transform.position = new Vector3(5, 6, 5);
        // One step puts the school at height 1 and leaves it with five children.
        Engine.Step();
        Assert.Equal(1, school.transform.position.y);
        Assert.Equal(5, school.transform.childCount);
        // After 3 s, the school's child 0 is within 20 units of the player.
        Engine.Run(3);
        Transform target = school.transform.GetChild(0);
        Assert.True(Vector3.Distance(target.position, player.transform.position) < 20);

        // Standing on child 1 catches the school, and child 0 then follows the player.
        player.transform.position = school.transform.GetChild(1).position;
        Engine.Step();
        Assert.True(target.GetComponent<SchoolMove>().isFollowingPlayer());
        GameObject shark = Make("Shark", null, player.transform.position.x + 3, 1, player.transform.position.z);
        shark.tag = "Shark";
        // Up to 60 frames are stepped, stopping as soon as the shark message appears.
        for (int i = 0; i < 60 && shown.text != "A Shark is scaring your Fish!"; i++) Engine.Step();

        Assert.Equal("A Shark is scaring your Fish!", shown.text);
        Assert.True(UImanager.getSoundManager().GetComponents<AudioSource>()[0].isPlaying);
        // The scared school stops following, and child 1 is no longer safe. Child 2 stays active
        // but cannot be caught until 5.1 s later.
        Assert.False(target.GetComponent<SchoolMove>().isFollowingPlayer());
        Assert.False(school.transform.GetChild(1).GetComponent<SchoolFishChild>().safe);
        SchoolFishChild fish = school.transform.GetChild(2).GetComponent<SchoolFishChild>();
        Assert.True(fish.gameObject.activeSelf);
        Assert.False(fish.canBeCatch);
        Engine.Run(5.1f);
        Assert.True(fish.canBeCatch);

        // A school far from the player, its range not set yet, draws its next point near the player.
        School(FishType.GoldFish, 60, 0)._schoolMoveRange = 0;
        // The step runs on a worker task with a 5-second limit. A step that never returns then
        // fails the test instead of hanging the run.
        Assert.True(Task.Run(() => Engine.Step()).Wait(5000));
    }

    [Fact]
    public void TouchingCatchesAClosedGoldSchoolAndAnswersSharksAndTheSeaDragon()
    {
        Text shown = Hud();
        GameObject player = MakePlayer();
        player.AddComponent<tactileDetection>();
        // The gold school sits 6 units away. The shark is a SharkGroup child at x 6, the key is 30
        // units off, and the dragon starts 6 units from the player toward the key.
        SchoolFishController gold = School(FishType.GoldFish, 0, 6);
        GameObject shark = Make("Shark", Make("SharkGroup").transform, 6, 0, 0);
        shark.AddComponent<BoxCollider>();
        shark.AddComponent<Shark>();
        GameObject key = Make("key", null, -30, 1, 0);
        GameObject dragon = Make("SeaDragon", null, -6, 1, 0);
        dragon.AddComponent<BoxCollider>();
        SeaDragonMove dragonMove = dragon.AddComponent<SeaDragonMove>();
        dragonMove.fishType = FishType.SeaDragon;
        dragonMove.moveSpeed = 2;
        Engine.Step();

        // Touching one of the school's fish, not its child 0, is enough to make child 0 follow the
        // player.
        TouchOn(gold.transform.GetChild(1).gameObject);
        Assert.True(gold.transform.GetChild(0).GetComponent<SchoolMove>().isFollowingPlayer());

        TouchOn(shark);
        Assert.Equal("Fear the Shark!!!", shown.text);

        // Once touched, the dragon heads for the key. After 1 s at speed 2, it must be at least
        // 1.5 units nearer.
        TouchOn(dragon);
        Assert.Equal("The Sea Dragon want to show you something", shown.text);
        float before = Vector3.Distance(dragon.transform.position, key.transform.position);
        Engine.Run(1);
        Assert.True(Vector3.Distance(dragon.transform.position, key.transform.position) < before - 1.5f);
    }

    [Fact]
    public void AFarFishAskedToComeCloserAndTheEditorCastsOnlyOnThePress()
    {
        Text shown = Hud();
        GameObject player = MakePlayer();
        player.AddComponent<tactileDetection>();
        SchoolFishController far = School(FishType.GoldFish, 0, -15);
        Engine.Step();
        // On an editor platform the mouse drives the cast. The camera is aimed at the far school's
        // fish and the cursor is at the screen center.
        Application.platform = RuntimePlatform.OSXEditor;
        Camera.main.transform.LookAt(far.transform.GetChild(1).position);
        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        Input.SetMouseButton(true);
        Engine.Step();
        // The school is 15 units off, so the press yields "Get closer!". With the button still
        // held, the next frame writes nothing over the cleared text, so only the press frame
        // casts.
        Assert.Equal("Get closer!", shown.text);
        shown.text = "";
        Engine.Step();
        Assert.Equal("", shown.text);
        Assert.False(far.transform.GetChild(0).GetComponent<SchoolMove>().isFollowingPlayer());
    }

    [Fact]
    public void TheKeyOpensTheChestAndTheCrabStealsIt()
    {
        Text shown = Hud();
        GameObject bonusIcon = BonusButton();
        GameObject player = MakePlayer();
        player.AddComponent<tactileDetection>();
        Image keyIcon = Make("KeyIcon").AddComponent<Image>();
        keyIcon.gameObject.AddComponent<holdKey>();
        GameObject theKey = Make("key", null, 0, 0, 4);
        theKey.AddComponent<BoxCollider>();
        theKey.AddComponent<key>();
        GameObject chest = Make("Chest", null, 3, 0, 3);
        chest.AddComponent<BoxCollider>();
        bonusChest bonus = chest.AddComponent<bonusChest>();
        GameObject crab = Make("Crab", null, 30, 0, 0);
        crab.AddComponent<attackPlayer>();
        Engine.Step();

        // Touching the key shows its message and hides it. One step later the key icon is enabled.
        TouchOn(theKey);
        Assert.Equal("You found a key!", shown.text);
        Assert.False(theKey.activeSelf);
        Engine.Step();
        Assert.True(keyIcon.enabled);

        // At 4 units the crab only warns. At 1 unit it takes the key, clears haveKey and brings
        // the key object back.
        crab.transform.position = new Vector3(4, 0, 0);
        Engine.Step();
        Assert.Equal("Be careful, the crab wants to steal your key ! Stay away !", shown.text);
        crab.transform.position = new Vector3(1, 0, 0);
        Engine.Step();
        Assert.Equal("The crab took your key !", shown.text);
        Assert.False(player.GetComponent<Player>().haveKey);
        Assert.True(theKey.activeSelf);

        // With the crab far away again, the key is retaken and the chest touched. One step later
        // the chest is open, the key is used up, bonusLevel3 is saved and the bonus icon shows.
        crab.transform.position = new Vector3(30, 0, 0);
        TouchOn(theKey);
        TouchOn(chest);
        Engine.Step();
        Assert.True(bonus.isOpen);
        Assert.False(player.GetComponent<Player>().haveKey);
        Assert.Equal(1, PlayerPrefs.GetInt("bonusLevel3"));
        Assert.True(bonusIcon.activeSelf);
        Assert.Equal("You discover the treasure.", shown.text);
    }

    [Fact]
    public void AChestWithoutTheKeyStaysShut()
    {
        Text shown = Hud();
        MakePlayer().AddComponent<tactileDetection>();
        GameObject chest = Make("Chest", null, 3, 0, 3);
        chest.AddComponent<BoxCollider>();
        bonusChest bonus = chest.AddComponent<bonusChest>();
        Engine.Step();
        TouchOn(chest);
        // Without the key the chest gives a hint, stays shut and leaves bonusLevel3 at 0.
        Assert.Equal("Find the key to open the chest.", shown.text);
        Assert.False(bonus.isOpen);
        Assert.Equal(0, PlayerPrefs.GetInt("bonusLevel3"));
    }

    static GameObject Touchable<T>(string name) where T : Component
    {
        // Placed 3 units in front of the player with a collider so TouchOn can reach it. The pearl
        // test moves one to 8 units to fall out of reach.
        GameObject go = Make(name, null, 0, 0, 3);
        go.AddComponent<BoxCollider>();
        go.AddComponent<T>();
        return go;
    }

    [Fact]
    public void PearlsGoldenPearlAndShells()
    {
        Text shown = Hud();
        BonusButton();
        MakePlayer().AddComponent<tactileDetection>();
        ScoreBoardElemPearl row = Make("scoreElemPearl").AddComponent<ScoreBoardElemPearl>();
        row.scoreTxt = row.gameObject.AddComponent<Text>();
        // Five pearls are touched one by one. Each is destroyed after its step, and the first
        // leaves the row at "1 / 5".
        for (int i = 1; i <= 5; i++)
        {
            GameObject thePearl = Touchable<pearl>("pearl");
            TouchOn(thePearl);
            Engine.Step();
            Assert.False(thePearl);
            if (i == 1) Assert.Equal("1 / 5", row.scoreTxt.text);
        }
        // The fifth pearl saves bonusLevel6, shows the completion message and destroys the score
        // row.
        Assert.Equal(1, PlayerPrefs.GetInt("bonusLevel6"));
        Assert.Equal("You collected all the Pearls.", shown.text);
        Assert.False(row);

        // The golden pearl saves bonusLevel7 and shows its message on the touch alone, with no
        // step.
        GameObject golden = Touchable<goldPearl>("goldPearl");
        TouchOn(golden);
        Assert.Equal(1, PlayerPrefs.GetInt("bonusLevel7"));
        Assert.Equal("You found the golden pearl !", shown.text);

        GameObject shell = Touchable<seaShell>("shell");
        Animator animator = shell.AddComponent<Animator>();
        TouchOn(shell);
        // The shell fires the "open" trigger and disables its collider.
        Assert.Equal("open", animator.lastTrigger);
        Assert.False(shell.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void APearlWithoutItsRowOrTooFarStays()
    {
        Text shown = Hud();
        MakePlayer().AddComponent<tactileDetection>();
        GameObject thePearl = Touchable<pearl>("pearl");
        TouchOn(thePearl);
        Engine.Step();
        // With no pearl score row in the scene, a touched pearl is not destroyed.
        Assert.True(thePearl);

        thePearl.transform.position = new Vector3(0, 0, 8);
        TouchOn(thePearl);
        Assert.Equal("Get closer!", shown.text);
    }

    [Fact]
    public void TurtleOctopusAndCagedTurtle()
    {
        // A turtle still swimming when the level unloads was not caught.
        MakePlayer();
        Make("Turtle", null, 30, 1, 0).AddComponent<turtleBonus>();
        BonusButton();
        Engine.Step();
        // The turtle is 30 units off and uncaught when Menu loads, so TurtleFriend stays 0.
        SceneManager.LoadScene("Menu");
        Assert.Equal(0, PlayerPrefs.GetInt("TurtleFriend"));

        Text shown = Hud();
        BonusButton();
        GameObject player = MakePlayer(0, 1, 0);
        // A catchable turtle 3 units from the player is caught within two steps, saving
        // bonusLevel1 and TurtleFriend.
        Make("Turtle", null, 3, 1, 0).AddComponent<turtleBonus>().catchable = true;
        Engine.Step();
        Engine.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("bonusLevel1"));
        Assert.Equal(1, PlayerPrefs.GetInt("TurtleFriend"));
        Assert.Equal("You caught the turtle !", shown.text);

        GameObject octopus = Make("Octopus", null, 2, 1, 0);
        GameObject body = Make("Body", octopus.transform, 2, 1, 0);
        octopus.SetActive(false);
        // The component is added while the octopus is inactive, so hideTimer is already 1 when the
        // object is enabled.
        goldTurtleBonus gold = octopus.AddComponent<goldTurtleBonus>();
        gold.hideTimer = 1;
        octopus.SetActive(true);
        // At first the body is hidden and "turtle" is 0. After 1.1 s the body shows, and
        // bonusLevel5 and "turtle" are both 1.
        Engine.Step();
        Assert.False(body.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("turtle"));
        Engine.Run(1.1f);
        Assert.True(body.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("bonusLevel5"));
        Assert.Equal(1, PlayerPrefs.GetInt("turtle"));
        Assert.Equal("You caught the octopus !", shown.text);
        // The player jumps to x 20. After 12 s the octopus must be about 3 units from the player,
        // to one decimal.
        player.transform.position = new Vector3(20, 1, 0);
        Engine.Run(12);
        Assert.Equal(3, Vector3.Distance(octopus.transform.position, player.transform.position), 1);

        GameObject caged = Make("CagedTurtle");
        Animation swim = caged.AddComponent<Animation>();
        turtleInCage cage = caged.AddComponent<turtleInCage>();
        cage.moveSpeed = 10;
        cage.maxHeight = 3;
        // Freeing the turtle plays "swim". It is above height 1 after 1 s and destroyed after 2 s.
        cage.freeTurtle();
        Assert.Equal("swim", swim.playing);
        Engine.Run(1);
        Assert.True(caged.transform.position.y > 1);
        Engine.Run(1);
        Assert.False(caged);
    }

    [Fact]
    public void CreaturesSwimAtHeightOneAndTheFenceTurnsThemBack()
    {
        MakePlayer();
        moveGeneric fish = Make("Fish", null, 20, 5, 0).AddComponent<moveGeneric>();
        fish.gameObject.AddComponent<BoxCollider>();
        fish.whenTouchTheFence = moveGeneric.touchFenceAction.goToZeroPos;
        moveJellyFish jelly = Make("Jelly", null, -20, 0, 0).AddComponent<moveJellyFish>();
        patrol ride = Make("Patrol", null, 5, 0, 5).AddComponent<patrol>();
        ride.speed = 1;
        ride.width = 2;
        ride.height = 1;
        Engine.Step();
        // A fish made at height 5 is at height 1 after one step.
        Assert.Equal(1, fish.transform.position.y);

        // The 10-unit trigger around x 20 covers the fish. With goToZeroPos, after 1 s the fish is
        // below x 18.5 with z near 0.
        GameObject fence = Make("ManualFence", null, 20, 1, 0);
        fence.tag = "manualFence";
        BoxCollider box = fence.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(10, 10, 10);
        Engine.Run(1);
        Assert.True(fish.transform.position.x < 18.5f);
        Assert.Equal(0, fish.transform.position.z, 0);
        // The jellyfish ends up pitched at 315 degrees on x.
        Assert.Equal(315, jelly.transform.eulerAngles.x, 1);
        Vector3 d = ride.transform.position - new Vector3(5, 0, 5);
        // The patrol offset from its start satisfies x²/4 + z² = 1, an ellipse 2 wide on x and 1
        // on z. For example, an offset of (2, 0, 0) gives 4/4 + 0 = 1.
        Assert.Equal(1, d.x * d.x / 4 + d.z * d.z, 3);
    }

    [Fact]
    public void WithThePlayerClearOfFencesTheFenceSendsCreaturesNearThePlayer()
    {
        MakePlayer().AddComponent<fenceDetection>();
        Make("BlackScreen").AddComponent<Image>().gameObject.AddComponent<blackScreen>();
        // The fence and both creatures sit at x 60, far from the player, so the player is clear of
        // it.
        GameObject fence = Make("ManualFence", null, 60, 1, 0);
        fence.tag = "manualFence";
        BoxCollider box = fence.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(10, 10, 10);
        moveGeneric fish = Make("Fish", null, 60, 1, 0).AddComponent<moveGeneric>();
        fish.gameObject.AddComponent<BoxCollider>();
        fish.whenTouchTheFence = moveGeneric.touchFenceAction.goToPlayer;
        fish.moveSpeed = 20;
        pufferMove puffer = Make("Puffer", null, 60, 1, 0).AddComponent<pufferMove>();
        puffer.gameObject.AddComponent<BoxCollider>();
        puffer._moveSpeed = 20;
        // With goToPlayer and speed 20, 2.5 s brings both the fish and the puffer below x 30,
        // toward the player.
        Engine.Run(2.5f);
        Assert.True(fish.transform.position.x < 30);
        Assert.True(puffer.transform.position.x < 30);
    }

    /// <summary>A puffer fish at x with its slim and fat models.</summary>
    static (GameObject, GameObject, GameObject) Puffer(float x)
    {
        GameObject puffer = Make("Puffer", null, x, 0, 0);
        GameObject slim = Make("Slim", puffer.transform, x, 0, 0);
        GameObject fat = Make("Fat", puffer.transform, x, 0, 0);
        pufferFishSwitch inflate = puffer.AddComponent<pufferFishSwitch>();
        inflate.pufferFishSlim = slim;
        inflate.pufferFishFat = fat;
        return (puffer, slim, fat);
    }

    [Fact]
    public void ThePufferFishInflatesNearThePlayerAndBecomesAFriend()
    {
        MakePlayer();
        // At 10 units the puffer stays slim. Moved to 4 units, it is fat after two steps,
        // PufferfishFriend is saved and the friend object shows.
        var (puffer, slim, fat) = Puffer(10);
        GameObject friend = Make("PufferfishFriend");
        friend.SetActive(false);
        Make("FriendsScreen").AddComponent<UnlockSeaFriends>().seaFriend = friend;
        Engine.Step();
        Assert.True(slim.activeSelf);
        Assert.False(fat.activeSelf);

        puffer.transform.position = new Vector3(4, 0, 0);
        Engine.Step();
        Engine.Step();
        Assert.True(fat.activeSelf);
        Assert.False(slim.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("PufferfishFriend"));
        Assert.True(friend.activeSelf);
    }

    [Fact]
    public void ThePufferFishInflatesNearAShark()
    {
        MakePlayer();
        var (_, slim, fat) = Puffer(30);
        // The puffer is 30 units from the player, but a shark 7 units from it inflates it in one
        // step.
        Make("Shark", null, 37, 0, 0).tag = "Shark";
        Engine.Step();
        Assert.True(fat.activeSelf);
        Assert.False(slim.activeSelf);
    }

    [Fact]
    public void SharksFollowTheirTargetBiteAndFlashTheScreen()
    {
        Text shown = Hud();
        Make("HelpManager").AddComponent<helpManager>();
        GameObject red = Make("RedScreen");
        Image redImage = red.AddComponent<Image>();
        red.AddComponent<redSharkCaution>();
        Make("initParkSize").AddComponent<getParkSize>().size = 100;
        MakePlayer().AddComponent<sharkCaution>();
        GameObject group = Make("SharkGroup");
        // The target moves inside the shark group at x 30. A second SharkTarget-tagged object
        // stands at x 38.
        SharkTarget target = Make("SharkTarget", group.transform, 30, 0, 0).AddComponent<SharkTarget>();
        target.moveSpeed = 1;
        target.tag = "SharkTarget";
        GameObject other = Make("OtherTarget", null, 38, 0, 0);
        other.tag = "SharkTarget";
        GameObject shark = Make("Shark", group.transform, 40, 0, 0);
        Animator animator = shark.AddComponent<Animator>();
        shark.AddComponent<Shark>().moveSpeed = 5;
        shark.AddComponent<moveShark>();
        Engine.Step();
        float before = Vector3.Distance(shark.transform.position, target.transform.position);
        // The private destination field is read by reflection. Over 25 frames it must never come
        // within 10 units of the other target.
        FieldInfo destination = typeof(SharkTarget).GetField("destination", BindingFlags.NonPublic | BindingFlags.Instance);
        int close = 0;
        for (int i = 0; i < 25; i++, Engine.Step())
            if (Vector3.Distance((Vector3)destination.GetValue(target), other.transform.position) <= 10) close++;
        Assert.Equal(0, close);
        // The shark closes on its target without biting, and the red screen stays clear.
        Assert.True(Vector3.Distance(shark.transform.position, target.transform.position) < before);
        Assert.False(animator.bools["Bite"]);
        Assert.Equal(0, redImage.color.a);

        // With the shark 6 units from the player, two steps set Bite, raise the red alpha and show
        // the shark warning.
        shark.transform.position = new Vector3(6, 0, 0);
        Engine.Step();
        Engine.Step();
        Assert.True(animator.bools["Bite"]);
        Assert.True(redImage.color.a > 0);
        Assert.Equal("Keep away from the sharks, they scare your fish!", shown.text);
    }

    [Fact]
    public void TheScoreBoardCountsCaughtAndAllSchoolsPerType()
    {
        Hud();
        MakePlayer();
        ScoreBoardElem gold = Row(FishType.GoldFish);
        ScoreBoardElem dragon = Row(FishType.DragonFish);
        // A keeps its default type. Gold then reads 1/2, so A is counted with B as gold, and
        // followPlayer makes it the one caught out of three.
        SchoolMove caught = Make("A", null, 5, 1, 0).AddComponent<SchoolMove>();
        Make("B", null, -5, 1, 0).AddComponent<SchoolMove>().type = FishType.GoldFish;
        Make("C", null, 0, 1, 5).AddComponent<SchoolMove>().type = FishType.DragonFish;
        caught.followPlayer();
        Engine.Step();
        Assert.Equal("1/2", gold.scoreTxt.text);
        Assert.Equal("0/1", dragon.scoreTxt.text);
        Assert.Equal(1, UImanager.getNumberOfCapturedFish());
        Assert.Equal(3, UImanager.getTotalNumberOfFish());

        ScoreBoardElemBabyTurtle baby = Make("BabyTurtles").AddComponent<ScoreBoardElemBabyTurtle>();
        baby.scoreTxt = Make("Score", baby.transform).AddComponent<Text>();
        baby.timerTxt = Make("Timer", baby.transform).AddComponent<Text>();
        // Three of five baby turtles are shown. 125 seconds shows as "2:5": minutes, a colon, then
        // seconds without padding.
        baby.setScore(3);
        baby.setTimer(125);
        Assert.Equal("3 / 5", baby.scoreTxt.text);
        Assert.Equal("2:5", baby.timerTxt.text);
    }
}
