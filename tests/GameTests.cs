/*
 * Each test rebuilds a scene through Host.Start, acts on it with Program's taps, drags, clicks and
 * sea triggers, and checks the camera, shots, effects and counters. Host.Start clears the stub
 * engine's objects and the saved prefs first, and the tests run one at a time because they share
 * this static state. Time moves only through Engine.Frame and Engine.Run, at a fixed 0.02 s a
 * frame, so Run(6) is 300 frames and nothing moves between those calls. Shots are told apart by
 * their clone names and found through Host.Go and Host.Count.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Six seconds (300 frames) is long enough for the intro to finish, so the camera returned is
    /// already in play state 2, the state the first test checks.
    /// </summary>
    static MainGameCamera Play()
    {
        Host.Start("SceneGame");
        Engine.Run(6);
        return Camera.main.GetComponent<MainGameCamera>();
    }

    /// <summary>
    /// The stub physics changes a velocity only through AddForce, so this still holds the launch
    /// impulse divided by mass when the test reads it.
    /// </summary>
    static Vector3 Velocity(string bubble)
    {
        return Host.Go(bubble).transform.Find("BBBody").GetComponent<Rigidbody>().velocity;
    }

    [Fact]
    public void IntroFliesInOrbitsAndHandsOverToPlay()
    {
        Host.Start("SceneGame");
        // One frame runs Start, which puts the camera farther back than the play position's z of
        // -20 for the fly-in.
        Engine.Frame();
        MainGameCamera camera = Camera.main.GetComponent<MainGameCamera>();
        Assert.True(camera.transform.position.z < -30);
        Assert.True(Host.Go("PopupSkipIntro").activeSelf);
        Assert.False(GameManager.Instance.canPlay);
        // After six seconds the camera is within 0.01 of (0, 5, -20), and play is handed over: the
        // skip popup is hidden and the GameUI page is shown.
        Engine.Run(6);
        Assert.Equal(2, camera.UpdateState);
        Assert.InRange(Vector3.Distance(camera.transform.position, new Vector3(0, 5, -20)), 0, 0.01f);
        Assert.False(Host.Go("PopupSkipIntro").activeSelf);
        Assert.True(Host.Go("PageGameUI").activeSelf);
        Assert.True(GameManager.Instance.canPlay);
    }

    [Fact]
    public void SkippedIntroEndsSoonerAndATutorialShowsItsPage()
    {
        Host.Start("SceneGame");
        new GameObject("Tuto").AddComponent<TutoCaller>();
        Engine.Frame();
        Program.Click("MainCamera", "skipIntro", null);
        // Half a second (25 frames) is far less than the six seconds the full intro needs, so
        // reaching state 2 shows that the skip cut the intro short.
        Engine.Run(0.5f);
        Assert.Equal(2, Camera.main.GetComponent<MainGameCamera>().UpdateState);
        Assert.Equal("TutoPannel", Host.Go("Canvas").GetComponent<UIServerNix>()._currentPage);
    }

    [Fact]
    public void NoIntroOutsideTheGameScene()
    {
        Host.Start("SceneMenu");
        MainGameCamera camera = new GameObject("Camera").AddComponent<MainGameCamera>();
        Engine.Frame();
        // Outside SceneGame the camera is in play state 2 after its first frame, with no intro.
        Assert.Equal(2, camera.UpdateState);
    }

    [Fact]
    public void DragTurnsTheCameraAroundThePointerOnlyDuringPlay()
    {
        Host.Start("SceneGame");
        Engine.Frame();
        // A drag during the intro leaves the camera where it is.
        Program.Drag(400, 300, 100, 0);
        Assert.Equal(0, Camera.main.transform.position.x);
        MainGameCamera camera = Play();
        Program.Drag(400, 300, 100, 0);
        Vector3 p = camera.transform.position;
        // The 100-pixel drag moves the camera to x = -6.84 while keeping its distance from the
        // origin at that of (0, 5, -20), sqrt(425) ≈ 20.62, so it turns on a circle around that
        // point.
        Assert.Equal(-6.84f, p.x, 2);
        Assert.Equal(Vector3.Distance(new Vector3(0, 5, -20), Vector3.zero), Vector3.Distance(p, Vector3.zero), 3);
    }

    [Fact]
    public void TapShootsTheChosenBubbleTowardIt()
    {
        MainGameCamera camera = Play();
        // (960, 360) is on the centre row of the 1280×720 screen, right of centre, so the shot
        // goes forward along z, leans to +x and gets no y.
        Program.Tap(960, 360);
        Vector3 v = Velocity("BubbleBlastFire(Clone)");
        Assert.True(v.x > 0 && v.z > v.x && v.y == 0);
        Assert.Equal(1000, v.magnitude, 1);
        Assert.Equal(1, BBAchievments.Instance.bblaunched.val);
        camera.setTypeOfBB(MainGameCamera.TypeOfBBFire.BBGiga);
        Program.Tap(640, 360);
        // A Giga shot from the screen centre goes straight ahead at 13000, against 1000 for a Fire
        // shot.
        Assert.Equal(13000, Velocity("BubbleBlastGiga(Clone)").z, 1);
        Program.Tap(640, 360);
        // After two Giga shots stock[1] is 0 and this last tap fires a Fire shot, which gives two
        // shots of each kind.
        Program.Tap(640, 360);
        Assert.Equal(0, SpellBook.Instance.stock[1]);
        Assert.Equal(2, Host.Count("BubbleBlastGiga(Clone)"));
        Assert.Equal(2, Host.Count("BubbleBlastFire(Clone)"));
    }

    [Theory]
    [InlineData("over the UI")]
    [InlineData("off the GameUI page")]
    [InlineData("with two touches")]
    [InlineData("paused")]
    public void NoShot(string when)
    {
        Play();
        if (when == "off the GameUI page") Host.Go("Canvas").GetComponent<UIServerNix>().ShowPage("TutoPannel");
        if (when == "with two touches") Input.touchCount = 2;
        if (when == "paused") GameManager.Instance.activePause();
        // The "over the UI" case taps (1200, 650), a point the test expects to be over UI; every
        // other case taps the screen centre, which shoots during normal play.
        if (when == "over the UI") Program.Tap(1200, 650); else Program.Tap(640, 360);
        Assert.Equal(0, Host.Count("BubbleBlastFire(Clone)"));
        // A blocked tap does not count as a launch either.
        Assert.Equal(0, BBAchievments.Instance.bblaunched.val);
    }

    [Theory]
    [InlineData("train", -250, 0)]
    [InlineData("raft", 0, 175)]
    public void TrainAndRaftWorldsPushShotsSideways(string world, float x, float z)
    {
        Play();
        if (world == "train") new GameObject("World").AddComponent<BBWorld_TrainWorld>();
        else new GameObject("World").AddComponent<BBWorld_WorldRaft>();
        Program.Tap(640, 360);
        Vector3 force = Host.Go("BubbleBlastFire(Clone)").transform.Find("BBBody").GetComponent<ConstantForce>().force;
        // Comparing arrays checks all three parts at once, so y must be 0 as well.
        Assert.Equal(new[] { x, 0, z }, new[] { force.x, force.y, force.z });
    }

    [Fact]
    public void LastEnemyDrownedStartsTheDrift()
    {
        MainGameCamera camera = Play();
        Program.Trigger("Sea", "EnemyCubeBody");
        Assert.Equal(2, camera.UpdateState);
        Program.Trigger("Sea", "EnemyTriangleBody");
        // The first drowned enemy leaves play going; the test treats the triangle as the last one,
        // and drowning it moves the camera past state 2 and stops play.
        Assert.True(camera.UpdateState > 2);
        Assert.False(GameManager.Instance.canPlay);
        Engine.Run(2);
        Assert.True(camera.UpdateState >= 20 && camera.transform.position.y > 9);
        Vector3 p = camera.transform.position;
        Engine.Run(1);
        // After the 2 s rise the camera keeps its height and still moves sideways.
        Assert.Equal(p.y, camera.transform.position.y);
        Assert.NotEqual(p.x, camera.transform.position.x);
    }

    [Fact]
    public void TaggedSolidObjectsSplashAtSeaLevelAndBubblesSinkAfterHalfASecond()
    {
        Play();
        Program.Trigger("Sea", "EnemyCubeBody");
        Transform splash = Host.Go("FX").transform.GetChild(0);
        // The splash is the first child of FX and sits at y -5, the level the test's name calls
        // sea level.
        Assert.Equal("(0.00, -5.00, 0.00)", splash.position.ToString());
        Assert.Contains("SplashMeImFamous", Host.Log.ToString());
        Program.Tap(640, 360);
        Program.Trigger("Sea", "BBBody");
        Assert.Equal(2, Host.Go("FX").transform.childCount);
        Assert.Equal(1, BBAchievments.Instance.bbonwater.val);
        // 0.4 s (20 frames) is under the half second, so the shot is still there; 0.2 s more
        // passes it, and the end-of-frame destroy has removed the shot.
        Engine.Run(0.4f);
        Assert.Equal(1, Host.Count("BubbleBlastFire(Clone)"));
        Engine.Run(0.2f);
        Assert.Equal(0, Host.Count("BubbleBlastFire(Clone)"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void UntaggedOrTriggerObjectsWithoutBubbleDoNotSplash(bool trigger)
    {
        Play();
        GameObject rock = new GameObject("Rock");
        // Neither case splashes: an untagged solid rock, or a trigger tagged BBObj, and neither
        // rock has a BBBody child.
        rock.AddComponent<Collider>().isTrigger = trigger;
        if (trigger) rock.tag = "BBObj";
        Program.Trigger("Sea", "Rock");
        Assert.Equal(0, Host.Go("FX").transform.childCount);
    }

    [Fact]
    public void DrownedEnemyPlaysASoundWhenOnAndCountsByShape()
    {
        Play();
        BBPlayerPref.Instance.Sound.val = false;
        Program.Trigger("Sea", "EnemyCubeBody");
        // The stub's PlayOneShot prints "Sound: " and the clip's name, so the captured log shows
        // which sounds played.
        Engine.Run(0.1f);
        Assert.DoesNotContain("Sound: square", Host.Log.ToString());
        BBPlayerPref.Instance.Sound.val = true;
        Program.Trigger("Sea", "EnemyTriangleBody");
        Engine.Run(0.1f);
        Assert.Contains("Sound: square", Host.Log.ToString());
        BBAchievments a = BBAchievments.Instance;
        // Both drownings count in enemies and eliminated, the silent one too, while
        // NbMonsterKilled reaches only 1.
        Assert.Equal(new[] { 1, 1, 0, 2, 2 }, new[] { a.cube.val, a.triangle.val, a.baril.val, a.enemies.val, a.eliminated.val });
        Assert.Equal(1, GameManager.Instance.NbMonsterKilled);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void DrownedCageCountsAndLosesTheLevelWhenItHoldsTheGreen(bool green)
    {
        Play();
        // Destroy acts only at the end of a frame, so one Frame runs before the trigger to make
        // sure the cage no longer has BBGreenInCage.
        if (!green) Object.Destroy(Host.Go("Cage").GetComponent<BBGreenInCage>());
        Engine.Frame();
        Program.Trigger("Sea", "Cage");
        Assert.Equal(1, BBAchievments.Instance.cageonwater.val);
        Assert.Equal(!green, GameManager.Instance.canPlay);
    }
}
