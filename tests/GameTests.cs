/*
 * Drives the game scripts through Engine: Play registers and loads a scene, Program.Run advances
 * 0.02-second frames with keys held, and the assertions look objects up by name. GameObject.Find
 * skips inactive objects, so Shown gives null for an object that is hidden or gone. Engine.Play
 * resets the frame count, quit flag, input and objects, so every test starts from a freshly built
 * scene. Frame counts below are seconds times 50.
 */
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static GameObject Cirno => GameObject.Find("Cirno");
    static GameObject Shown(string name) => GameObject.Find(name);
    static AudioSource Sound(string name) => GameObject.Find(name).GetComponent<AudioSource>();

    static void Play(string scene)
    {
        Scenes.Register();
        Engine.Play(scene);
    }

    static void Mash(int presses)
    {
        // Each press is one frame with z held and one without, since GetKeyDown is true only on
        // the frame a key is newly held; n presses take 2n frames, or 0.04n seconds.
        for (int i = 0; i < presses; i++)
        {
            Program.Run(1, "z");
            Program.Run(1);
        }
    }

    static void AtDaiyousei()
    {
        Play("SampleScene");
        // Inside Daiyousei's 2 by 2 trigger, since dx = 1 is under (2 + 1) / 2 = 1.5.
        Cirno.transform.position = new Vector2(2, 10);
        Program.Run(2);
    }

    [Fact]
    public void ReturnOnTheTitlePlaysTheSoundShowsTheTransitionAndLoadsTheLevel()
    {
        Play("Menu");
        Program.Run(1, "return");
        Assert.NotNull(Shown("Transition"));
        Assert.True(Sound("Menu").isPlaying);
        // The press was frame 1; after 40 more frames Cirno is still absent, and frame 42, at 0.84
        // s, is expected to load SampleScene.
        Program.Run(40);
        Assert.Null(Cirno);
        Program.Run(1);
        Assert.NotNull(Cirno);
    }

    [Theory]
    [InlineData("Menu")]
    [InlineData("SampleScene")]
    public void EscapeQuits(string scene)
    {
        Play(scene);
        Program.Run(1);
        Assert.False(Application.hasQuit);
        Program.Run(1, "escape");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void CirnoWalksAtHerSpeedWithinTheMap()
    {
        Play("SampleScene");
        float speed = Cirno.GetComponent<CirnoController>().PlayerSpeed;
        Program.Run(50, "right");
        // Fifty frames of 0.02 s make one second, so x should equal PlayerSpeed, 5, to three
        // places.
        Assert.Equal(speed, Cirno.transform.position.x, 3);
        Program.Run(50, "up", "right");
        Vector2 position = Cirno.transform.position;
        // The second leg starts at (speed, -3), so this checks that the diagonal covered a
        // distance of speed, 25 when squared, rather than speed × √2.
        Assert.Equal(speed * speed, (position.x - speed) * (position.x - speed) + (position.y + 3) * (position.y + 3), 2);
        Program.Run(50, "right");
        Assert.Equal(8.6f, Cirno.transform.position.x);
        Program.Run(100, "down");
        Assert.Equal(-4.43f, Cirno.transform.position.y);
        Program.Run(400, "left");
        Assert.Equal(-8.6f, Cirno.transform.position.x);
    }

    [Fact]
    public void CirnoFacesTheLastVerticalKey()
    {
        Play("SampleScene");
        var animator = Cirno.GetComponent<Animator>();
        (bool, bool, bool) Facing() => (animator.GetBool("LookUp"), animator.GetBool("Move"), animator.GetBool("MoveUp"));
        Program.Run(1, "up");
        Assert.Equal((true, false, true), Facing());
        Program.Run(1);
        Assert.Equal((true, false, false), Facing());
        Program.Run(1, "down");
        Assert.Equal((false, true, false), Facing());
        Program.Run(1);
        Assert.Equal((false, false, false), Facing());
        Program.Run(1, "up");
        Program.Run(1, "right");
        Assert.Equal((true, false, true), Facing());
    }

    [Fact]
    public void TheCameraChangesScreensAtEachBoundary()
    {
        Play("SampleScene");
        var camera = GameObject.Find("Main Camera").transform;
        // If Cirno moves at 5 units a second, 90 frames carry her from y = -3 to 6, 20 down frames
        // to 4, and 120 up frames to 16, against camera heights of 10, 0 and 20.
        Program.Run(90, "up");
        Assert.Equal(10, camera.position.y);
        Program.Run(20, "down");
        Assert.Equal(0, camera.position.y);
        Program.Run(120, "up");
        Assert.Equal(20, camera.position.y);
    }

    [Fact]
    public void MashingZZoomsInAndTwoSecondsWithoutAPressResetTheMinigame()
    {
        AtDaiyousei();
        Assert.NotNull(Shown("Instruction"));
        Mash(1);
        Assert.Null(Shown("Instruction"));
        Mash(9);
        Assert.Equal(4, Camera.main.orthographicSize);
        Assert.Equal(9.5f, Camera.main.transform.position.y);
        Assert.False(Cirno.GetComponent<CirnoController>().enabled);
        // That is 105 frames, or 2.1 s without a press, just past the two seconds in the test's
        // name.
        Program.Run(105);
        Assert.Equal(5, Camera.main.orthographicSize);
        Assert.Equal(10, Camera.main.transform.position.y);
        Assert.True(Sound("Lose").isPlaying);
        Assert.True(Cirno.GetComponent<CirnoController>().enabled);
        Assert.NotNull(Shown("Instruction"));
    }

    [Theory]
    [InlineData(5, 5)]
    [InlineData(30, 3)]
    [InlineData(45, 2)]
    public void ATimeoutAtAnyStageRaisesTheCameraBack(int presses, float size)
    {
        AtDaiyousei();
        Mash(presses);
        Assert.Equal(size, Camera.main.orthographicSize);
        Program.Run(105);
        Assert.Equal(5, Camera.main.orthographicSize);
        Assert.Equal(10, Camera.main.transform.position.y, 3);
    }

    [Fact]
    public void LeavingDaiyouseiHidesTheInstructionAndEndsTheMinigame()
    {
        AtDaiyousei();
        Cirno.transform.position = new Vector2(0, 10);
        Program.Run(1);
        Assert.Null(Shown("Instruction"));
        Mash(1);
        Assert.Null(Shown("Z"));
    }

    [Fact]
    public void FiftyFivePressesDropTheAnvilTwoSecondsLater()
    {
        AtDaiyousei();
        // The 55 presses take 110 frames; the anvil is expected to be hidden 95 frames later and
        // shown by 100, which is two seconds.
        Mash(55);
        Assert.True(Sound("Two").isPlaying);
        Assert.Equal(5, Camera.main.orthographicSize);
        Assert.Equal(10, Camera.main.transform.position.y, 3);
        Program.Run(95);
        Assert.Null(Shown("Anvil"));
        Program.Run(5);
        Assert.NotNull(Shown("Anvil"));
        Assert.Null(Shown("Pared"));
        Assert.NotNull(Shown("FrogCube"));
        Assert.Null(Shown("Frog"));
        Assert.Null(GameObject.Find("Daiyousei").GetComponent<DaiyoseiController>());
        Assert.True(Cirno.GetComponent<CirnoController>().enabled);
    }

    [Fact]
    public void TheAnvilSquashesDaiyouseiOnImpact()
    {
        AtDaiyousei();
        Mash(55);
        Program.Run(160);
        Assert.True(Shown("Anvil").transform.position.y <= 10.6f);
        Assert.Equal(new Vector2(1, 0.6f), (Vector2)GameObject.Find("Daiyousei").transform.localScale);
        Assert.Equal(5, GameObject.Find("AnvilTexture").GetComponent<ParticleSystem>().particleCount);
        Assert.Null(Shown("Pared2"));
        Assert.False(Sound("Song").isPlaying);
        Assert.True(Sound("Song2").isPlaying);
        Assert.True(Sound("Death").isPlaying);
    }

    [Fact]
    public void ThePromptShowsOnlyWhileCirnoIsInCanSleep()
    {
        Play("SampleScene");
        // Inside CanSleep at (0, 20) with height 5, dy = 2 is under (5 + 1) / 2 = 3; at y = 16, dy
        // = 4 is not, so the exit message fires.
        Cirno.transform.position = new Vector2(0, 18);
        Program.Run(1);
        Assert.NotNull(Shown("Puedes"));
        Cirno.transform.position = new Vector2(0, 16);
        Program.Run(1);
        Assert.Null(Shown("Puedes"));
    }

    [Fact]
    public void ZInTheBedRunsTheEndingAndQuits()
    {
        Play("SampleScene");
        // Here dy = 0.25, which is under the bed's (1.5 + 1) / 2 = 1.25, so Cirno is in both Bed
        // and CanSleep before z.
        Cirno.transform.position = new Vector2(0, 20);
        Program.Run(1);
        Program.Run(1, "z");
        Assert.Equal(new Vector2(-0.0006351553f, 20.25f), (Vector2)Cirno.transform.position);
        Assert.Null(Cirno.GetComponent<CirnoController>());
        Assert.Null(Shown("CanSleep"));
        Program.Run(1100);
        Assert.NotNull(Shown("Credits"));
        Assert.Null(Shown("Credits2"));
        // Counting from the z frame, Credits2 is expected to be hidden at frame 1203 and shown by
        // frame 1205, about 24.1 s.
        Program.Run(103);
        Assert.Null(Shown("Credits2"));
        Program.Run(2);
        Assert.NotNull(Shown("Credits2"));
        Program.Run(117);
        Assert.False(Application.hasQuit);
        // Quit is expected between 1322 and 1325 frames after z; Run stops early once it happens.
        Program.Run(3);
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void XPlaysDeath()
    {
        Play("SampleScene");
        Program.Run(1, "x");
        Assert.True(Sound("Death").isPlaying);
    }
}
