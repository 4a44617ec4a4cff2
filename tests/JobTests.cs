// One test a job, played through the example's scenes; one class, so they run one at a time.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;
using static UnityEngine.GameObject;

public class JobTests
{
    /// <summary>
    /// Each test rebuilds the start scene. PlayerPrefs, Application.hasQuit and the engine clock
    /// are static and carry over between tests, which is why tests set the records they check.
    /// </summary>
    public JobTests() => Start();

    static Vector3 At(string name) => Find(name).transform.position;
    static (int, int) Records() => (PlayerPrefs.GetInt("Maxsoccer_cnt"), PlayerPrefs.GetInt("game_die_cnt"));
    static float Vy() => Get<Rigidbody>("Player").velocity.y;
    /// <summary>
    /// Counts obstacle copies only. The prefabs also hold Runner_Destory but are inactive.
    /// </summary>
    static GameObject[] Spawned() => Engine.objects.Where(o => o.activeSelf && o.GetComponent<Runner_Destory>() != null).ToArray();

    [Fact]
    public void StartScreenClearsQuitsAndStartsTheRun()
    {
        PlayerPrefs.SetInt("Maxsoccer_cnt", 3);
        PlayerPrefs.SetInt("game_die_cnt", 2);
        Do("q");
        Assert.Equal((0, 0), Records());
        Do("esc");
        Assert.True(Application.hasQuit);
        // "space" spends its first frame in the start scene, which asks for "01". The scene
        // switches at the end of that frame.
        Do("space");
        Assert.Equal("01", SceneManager.activeScene);
    }

    [Fact]
    public void BestScoreLabelIsReadEveryFrame()
    {
        PlayerPrefs.SetInt("Maxsoccer_cnt", 7);
        Do("run");
        PlayerPrefs.SetInt("Maxsoccer_cnt", 9);
        Assert.StartsWith("start | best 9 |", Do("run"));
    }

    [Fact]
    public void PromptBlinksEveryGapTime()
    {
        // The totals are 24, 26, 49 and 53 frames, which is 0.48, 0.52, 0.98 and 1.06 s. The
        // prompt is shown before 0.5 s, hidden until 1.0 s, then shown again.
        var shown = new[] { 24, 2, 23, 4 }.Select(n => Do($"run {n}").EndsWith("Press Space shown"));
        Assert.Equal(new[] { true, false, false, true }, shown);
    }

    [Fact]
    public void PlayerRunsRightAndScoresDistanceOverFive()
    {
        Do("space");
        Do("run 1100");
        // The run scene has had 1101 frames (the second frame of "space" plus 1100), and 1101 ×
        // 0.02 = 22.02. Then 22.02 / 5 gives a score of 4.
        Assert.Equal(22.02, At("Player").x, 0.01);
        Assert.Equal("4", Get<Text>("Soccer1").text);
    }

    [Fact]
    public void JumpNeedsGroundOrFlagAndSpinsBackTo180()
    {
        Do("space");
        Do("space");
        Assert.Equal(0, Vy());
        Do("ground");
        Do("space");
        Assert.Equal(5.02, Vy(), 0.001);
        Assert.InRange(Spin(), 1, 20);
        Do("mouse");
        Assert.Equal(5.02, Vy(), 0.001);
        Do("run 100");
        Assert.Equal(180, Spin(), 0.01);
        Do("flag");
        Assert.Equal(0, Get<SpriteRenderer>("body_001").color.b);
        Do("mouse");
        // The stub Rigidbody has no gravity, so vy never falls and a second jump adds to 5.02,
        // giving 10.04.
        Assert.Equal(10.04, Vy(), 0.001);
        Do("flag");
        Do("unflag");
        Do("space");
        Assert.Equal(10.04, Vy(), 0.001);
        Assert.Equal(1, Get<SpriteRenderer>("body_001").color.b);
    }

    [Fact]
    public void DeathSavesBestCountsTheTryAndReturnsToStart()
    {
        PlayerPrefs.SetInt("Maxsoccer_cnt", 0);
        PlayerPrefs.SetInt("game_die_cnt", 0);
        Do("space");
        Do("run 1100");
        Do("die");
        Assert.Equal((4, 1), Records());
        Assert.False(Get<SpriteRenderer>("body_001").enabled);
        Assert.NotNull(Find("die_particle"));
        var x = At("Player").x;
        // For the first 10 frames after dying the player stays still. By 20 frames the scene has
        // gone back to start.
        Do("run 10");
        Assert.Equal((x, "01"), (At("Player").x, SceneManager.activeScene));
        Do("run 10");
        Assert.Equal("start", SceneManager.activeScene);
        Do("space");
        Assert.Equal("Your's 2 Try", Get<TextMesh>("diecnt").text);
        Do("die");
        Assert.Equal((4, 2), Records());
    }

    [Fact]
    public void CameraKeepsItsOffsetFromThePlayer()
    {
        Do("space");
        Do("run 100");
        var offset = At("Main Camera") - At("Player");
        Assert.Equal((7, 1, -10), ((int)MathF.Round(offset.x), (int)MathF.Round(offset.y), (int)offset.z));
    }

    [Fact]
    public void ObstacleSpawnsEach15Units17Ahead()
    {
        Do("space");
        // After 241 run frames the player is at 4.82. After 261 frames it has passed 5, so one
        // obstacle appears at 5 + 17 = 22. After 1011 frames it has passed 20, and the next one
        // appears.
        Do("run 240");
        Assert.Empty(Spawned());
        Do("run 20");
        var first = Assert.Single(Spawned()).transform.position;
        Assert.Equal((22, -0.6f), ((int)MathF.Round(first.x), first.y));
        Do("run 750");
        Assert.Equal(2, Spawned().Length);
    }

    [Fact]
    public void ObstacleGoesOneSecondAfterThePlayerIs15Past()
    {
        Do("space");
        // At 1861 frames the player is at 37.22, past 22 + 15. Fifty more frames let the
        // one-second removal fire.
        Do("run 1860");
        Assert.Contains(Spawned(), o => o.transform.position.x < 23);
        Do("run 50");
        Assert.DoesNotContain(Spawned(), o => o.transform.position.x < 23);
    }

    [Fact]
    public void OrganShiftsTwoDifferentPiecesBy4And8()
    {
        // The pieces' order is random, so the check is repeated on 20 fresh runs.
        for (int i = 0; i < 20; i++)
        {
            Start();
            Do("space");
            Assert.Equal(new[] { 0f, 4f, 8f }, new[] { "piece1", "piece2", "piece3" }.Select(p => At(p).x - At("organ").x).Order());
        }
    }

    [Fact]
    public void RotatingObstacleTurns40DegreesASecond()
    {
        Do("space");
        GameObject rolling = null;
        // Which obstacle spawns is random, so the loop runs up to 400 × 100 frames until a
        // rotating copy appears. Then 50 frames is one second, which is 40 degrees.
        for (int i = 0; i < 400 && rolling == null; i++)
        {
            Do("run 100");
            rolling = Spawned().FirstOrDefault(o => o.GetComponent<Runner_Rolate>() != null);
        }
        var before = rolling.transform.rotation;
        Do("run 50");
        Assert.Equal(40, Quaternion.Angle(before, rolling.transform.rotation), 0.1);
    }
}
