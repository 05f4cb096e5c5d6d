/*
 * Xunit tests that play the example through Host the way a person would: each resets the scene
 * with Host.Start, usually clicks Play and waits a frame to reach the first hole, then types
 * commands with Host.Do and checks objects, Globals, level and console output. Host.Any finds
 * hidden objects as well, while Shown uses GameObject.Find, which matches only active ones, so the
 * two answer different questions. Engine objects, Time and Globals are static and outlive a test,
 * so each test depends on Start rebuilding the scene, and a test that changes Time.deltaTime sets
 * it back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Each test plays from the start through the example's scenes and typed commands.</summary>
public class GameTests {
    /// <summary>
    /// The click on Play loads the hole at the end of its own frame, and the one-frame wait then
    /// gives the new scripts their Start.
    /// </summary>
    static void Play(params string[] commands) {
        Host.Start();
        foreach (var c in new[] { "click Play", "wait 0.02" }.Concat(commands)) Host.Do(c);
    }

    static GameObject Any(string name) => Host.Any(name);
    static T Get<T>(string name) => Any(name).GetComponent<T>();
    static Vector3 At(string name) => Any(name).transform.position;
    static float Angle(string name) => Any(name).transform.rotation.eulerAngles.z;
    static bool Shown(string name) => GameObject.Find(name) != null;

    /// <summary>
    /// Expects the clone at the arrow's spot and moving along the arrow's angle with speed 190 ×
    /// 100 × 0.02 = 380, e.g. x = 380, y = 0 at 0°.
    /// </summary>
    static void AssertPushedAlong(string ball, string arrow) {
        Assert.Equal(At(arrow), At(ball));
        var a = Angle(arrow) * Math.PI / 180;
        Assert.Equal(190 * 100 * Time.fixedDeltaTime * Math.Cos(a), Get<Rigidbody2D>(ball).velocity.x, 1);
        Assert.Equal(190 * 100 * Time.fixedDeltaTime * Math.Sin(a), Get<Rigidbody2D>(ball).velocity.y, 1);
    }

    [Fact]
    public void StartReadiesANewHole() {
        // Every Global is set to 5 first, so the assertion shows the hole's start resets each one.
        Globals.Player1Score = Globals.Player2Score = Globals.PowerSet = Globals.PowerSetRight = Globals.HolePassed = 5;
        Globals.MoveMan = Globals.RunningScore = Globals.Out = Globals.ChangeFollow = Globals.Power = Globals.PowerRight = 5;
        Play();
        Assert.Equal(new[] { 0, 0, 200, 200, 0, 0, 0, 0, 0, 0, 0 }, new[] { Globals.Player1Score, Globals.Player2Score, Globals.Power, Globals.PowerRight,
            Globals.PowerSet, Globals.PowerSetRight, Globals.HolePassed, Globals.MoveMan, Globals.RunningScore, Globals.Out, Globals.ChangeFollow });
    }

    [Fact]
    public void PlayOnTheMenuLoadsTheFirstHole() {
        Host.Start();
        Host.Do("click Play");
        Host.Do("wait 0.02");
        Assert.Equal("0", Get<Text>("Score").text);
        Assert.Equal("Par: 3", Get<Text>("ParText").text);
    }

    [Fact]
    public void ArrowSwingsTurnsAtItsTriggersAndStandsWhileCharging() {
        Play();
        var a = Angle("Arrow");
        Host.Do("trigger Arrow top");
        // A top trigger turns the arrow by -2 degrees and a bottom one turns it back.
        Assert.Equal(a - 2, Angle("Arrow"));
        Host.Do("trigger Arrow bottom");
        Assert.Equal(a, Angle("Arrow"));
        Host.Do("press Putt");
        Assert.Equal(a, Angle("Arrow"));
    }

    [Fact]
    public void PuttChargesTheBarUpToFull() {
        // After 19 frames the bar has moved one unit from -5.85; two more seconds stop it at
        // -3.75, 2.1 units along.
        Play("press Putt", "wait 0.3167");
        Assert.Equal(-4.85, At("PowerBar").x, 3);
        Host.Do("wait 2");
        Assert.Equal(-3.75, At("PowerBar").x, 3);
    }

    [Fact]
    public void ReleaseLaunchesTheBallAlongTheArrowAndCountsAStroke() {
        Play("press Putt", "wait 0.3167", "release Putt");
        Assert.Equal(190, Globals.Power);
        Assert.True(Get<AudioSource>("Golfer").isPlaying);
        Assert.False(Shown("Putt") || Shown("Arrow") || Shown("PowerBits") || Get<BoxCollider2D>("LeftPlayerBody").enabled);
        Assert.Equal(0, Get<Rigidbody2D>("LeftPlayerBody").gravityScale);
        Host.Do("wait 0.1");
        Assert.Null(Any("Ball"));
        // Frames stay at 6 for "wait 0.1", but each now moves time 0.05 s, 0.3 s in all, enough
        // for the ball to appear; deltaTime is static, so it is restored.
        Time.deltaTime = 0.05f;
        Host.Do("wait 0.1");
        Time.deltaTime = 1f / 60;
        AssertPushedAlong("Ball", "Arrow");
        Host.Do("wait 0.5");
        Assert.Equal(new Vector3(-5.85f, -4), At("PowerBar"));
        Assert.Equal("1", Get<Text>("Score").text);
    }

    [Fact]
    public void BallAtRestOnTheGroundBringsThePlayerASecondLater() {
        Play("click Putt", "wait 2");
        Assert.False(Any("Ball") == null || Shown("Putt"));
        Host.Do("rest 2 -2.5");
        Host.Do("wait 0.5");
        // Half a second after the rest the player has not moved; by 1.1 s it stands at the ball's
        // spot, with the arrow keeping its offset of (0.5, 0.5) as a child.
        Assert.Equal(new Vector3(-5, -2), At("Player"));
        Host.Do("wait 0.6");
        Assert.Equal(new Vector3(2, -2.5f), At("Player"));
        Assert.Equal(new Vector3(2.5f, -2), At("Arrow"));
        Assert.True(Any("Ball") == null && Shown("Putt") && Shown("Arrow") && Shown("PowerBits") && Get<BoxCollider2D>("LeftPlayerBody").enabled);
        Assert.Equal(1, Get<Rigidbody2D>("LeftPlayerBody").gravityScale);
        Host.Do("click Putt");
        Host.Do("wait 0.3");
        Assert.NotNull(Any("Ball"));
    }

    [Fact]
    public void CameraGlidesToThePlayerThenToTheBall() {
        Play("wait 0.1");
        var at = At("Camera");
        // After six frames the camera is partway from the origin to the player at (-5, -2), not on
        // it.
        Assert.True(at.x < 0 && at.x > -5 && at.y < 0 && at.y > -2);
        Play("click Putt", "wait 0.2", "move Ball 5 5");
        at = At("Camera");
        Host.Do("wait 0.2");
        Assert.True(At("Camera").x > at.x && At("Camera").y > at.y);
    }

    [Fact]
    public void OnlyABall1PassesTheHoleAndTheNextLevelLoads() {
        Play("click Right", "wait 0.2", "trigger BallRight Hole", "click Putt", "wait 1");
        var hole = Any("Hole");
        // The untagged right ball hit the hole first, yet nothing was counted.
        Assert.Equal(0, Globals.HolePassed);
        Host.Do("trigger Ball Hole");
        Assert.True(hole.destroyed);
        // The Ball1 contact destroys the hole and loads level 2 by the end of that command's
        // frame.
        Assert.Equal(2, Application.loadedLevel);
        Host.Do("wait 0.02");
        Assert.Equal(1, Globals.RunningScore);
    }

    [Fact]
    public void BallOutBringsBackTheControlsWhereThePlayerStood() {
        Play("click Putt", "wait 0.2", "trigger Ball Out");
        Assert.True(Any("Ball") == null && Shown("Putt") && Shown("Arrow") && Shown("PowerBits"));
        Assert.Equal(0, Globals.ChangeFollow);
        Assert.Equal(new Vector3(-5, -2), At("Player"));
    }

    [Fact]
    public void EachHoleShowsItsOwnPar() {
        Host.Start();
        // The name is looked up in the build list; of the two frames waited, the first loads L2
        // and the second runs its Start.
        Application.LoadLevel("L2");
        Host.Do("wait 0.04");
        Assert.Equal("Par: 4", Get<Text>("ParText").text);
    }

    [Fact]
    public void AgainReloadsTheHoleAndPlayLoadsPutt() {
        Play("click Putt", "wait 1", "click Again", "wait 0.02");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal("0", Get<Text>("Score").text);
        Host.Do("click Play");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void RightGolferSwingsLaunchesAndLosesItsBall() {
        Play();
        var a = Angle("ArrowRight");
        Host.Do("wait 0.1");
        // Six frames turn the right arrow by -12 degrees, -2 each.
        Assert.Equal(a - 12, Angle("ArrowRight"));
        Play("press Right", "wait 0.3167");
        a = Angle("ArrowRight");
        Assert.Equal("SwingRight", Get<Animator>("Arms").state);
        Host.Do("release Right");
        Assert.Equal("HitBallRight", Get<Animator>("Arms").state);
        Assert.Equal(190, Globals.PowerRight);
        Assert.True(Get<AudioSource>("RightGolfer").isPlaying);
        Host.Do("wait 0.2");
        var ball = Any("BallRight");
        AssertPushedAlong("BallRight", "ArrowRight");
        Assert.Equal(a, Angle("ArrowRight"));
        Host.Do("wait 0.5");
        Assert.Equal(new Vector3(5.93f, -4), At("PowerBarRight"));
        Assert.Equal(0, Globals.Player1Score + Globals.ChangeFollow);
        // 7.5 seconds is 450 frames, after which the clone held in ball is gone.
        Host.Do("wait 7.5");
        Assert.True(ball.destroyed);
    }

    [Fact]
    public void WrapCarriesPastOneBoundToTheOther() {
        Play("move Cloud 10 3");
        // Moved past the right bound, the cloud comes in near the left one, about -9.83, keeping
        // its y.
        Assert.Equal(-9.83, At("Cloud").x, 2);
        Assert.Equal(3, At("Cloud").y);
        Host.Do("move Cloud -10 1");
        Assert.Equal(9.83, At("Cloud").x, 2);
    }

    [Fact]
    public void OnlyTheFirstMusicIsKeptThroughLoads() {
        Host.Start();
        var music = GameObject.FindGameObjectWithTag("Music");
        Host.Do("click Play");
        Host.Do("click Again");
        Assert.Equal(new[] { music }, GameObject.FindGameObjectsWithTag("Music"));
    }

    [Fact]
    public void RateOpensTheStoreAndMistakesAreReported() {
        Host.Start();
        var shown = new StringWriter();
        Console.SetOut(shown);
        // Output and errors go to the same writer, so all messages are checked in one string.
        Console.SetError(shown);
        Host.Do("click Rate");
        // After the putt the button is hidden, so the press is refused; the trigger names an
        // object that does not exist and "jump" is not a command.
        Play("click Putt", "press Putt", "trigger Hole Nowhere", "jump");
        // L9 is not in the build list, so nothing loads and level 1 stays.
        Application.LoadLevel("L9");
        Host.Do("wait 0.02");
        Assert.Equal(0, Get<HitBall>("Golfer").MoveBar);
        Assert.Equal(1, Application.loadedLevel);
        foreach (var m in new[] { "open market://details?id=", "Putt is hidden", "no object Nowhere", "unknown command jump", "not in the build list" })
            Assert.Contains(m, shown.ToString());
    }
}
