/*
 * Drives the game through Host the way a player would. Each test loads a scene, sends typed
 * commands that hold keys for some frames or click buttons, and then reads texts, image
 * visibility, positions and velocities straight from the engine's object list. Round writes the
 * given JSON as the ranking file, loads MainScene, waits out the intro and then plays the given
 * keys. Every test starts with Host.Load, which replaces the object list, and the quit test clears
 * the quitting flag that it sets.
 */
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// one class, so that the tests, sharing the stand-in's static state, run one at a time
public class GameTests
{
    /// <summary>
    /// The ranking file lives under StreamingAssets in the data path, which here is the test's base
    /// directory.
    /// </summary>
    static string ranklist = Path.Combine(Application.dataPath, "StreamingAssets", "Ranklist.json");

    /// <summary>
    /// Find returns the first object with that name, or null. Text and Shown then throw if the
    /// object or its component is missing.
    /// </summary>
    static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name); }
    static string Text(string name) { return Find(name).GetComponent<Text>().text; }
    static bool Shown(string name) { return Find(name).GetComponent<Image>().enabled; }
    static Vector3 Velocity() { return Find("Player").GetComponent<Rigidbody>().velocity; }

    static void Round(string ranking, string keys)
    {
        File.WriteAllText(ranklist, ranking);
        Host.Load("MainScene");
        // 60 frames with no key held run past the intro's 50-frame hold, so the keys that follow
        // move the ball.
        Host.Command("- 60");
        Host.Command(keys);
    }

    [Theory]
    [InlineData("StartScene", "Start", 3)]
    [InlineData("ScoreScene", "Restart", 0)]
    public void MenusShowTheirIconsOpenMainSceneOrQuit(string scene, string button, int icons)
    {
        Host.Load(scene);
        // In these two scenes only icon objects carry an Image, named icon0, icon1 and so on. The
        // score scene expects none.
        Assert.Equal(Enumerable.Range(0, icons).Select(i => "icon" + i), Engine.objects.Where(o => o.GetComponent<Image>() != null).Select(o => o.name));
        Host.Command(button);
        Assert.Equal("MainScene", Host.scene);
        Host.Load(scene);
        Host.Command("Quit");
        Assert.True(Application.quitting);
        // Reset because Command answers "bye" after any click while this flag is set.
        Application.quitting = false;
    }

    [Fact]
    public void AfterTheIntroTheBallMovesTheCameraFollowsPickUpsTurnAndTimeRuns()
    {
        Host.Load("MainScene");
        Host.Command("w 45");
        // 45 frames still fall within the intro, so the ball has not moved and the clock is still
        // empty.
        Assert.Equal(0f, Find("Player").transform.position.z);
        Assert.Equal("", Text("Time"));
        float turned = Find("PickUp7").transform.eulerAngles.y;
        Host.Command("w 10");
        Assert.True(Velocity().x == 0 && Velocity().z > 0);
        Assert.Equal(-10, Find("Main Camera").transform.position.z - Find("Player").transform.position.z, 3);
        Assert.True(Find("PickUp7").transform.eulerAngles.y > turned);
        Assert.Matches(@"^\d\d:\d\d:\d\d:\d{3}$", Text("Time"));
    }

    [Fact]
    public void DPushesAlongXAndADiagonalIsNoFaster()
    {
        Round("[]", "d 10");
        Vector3 d = Velocity();
        Round("[]", "wd 10");
        Vector3 wd = Velocity();
        Assert.True(d.z == 0 && d.x > 0 && wd.x > 0 && wd.z > 0);
        // The diagonal's squared speed may exceed the single-axis squared speed by at most 1e-4,
        // which leaves room for float rounding.
        Assert.True(wd.x * wd.x + wd.z * wd.z <= d.x * d.x + 1e-4);
    }

    [Fact]
    public void RoundCollectsEightStopsRanksAndContinuesToTheRanking()
    {
        Round("[{\"rank\":1,\"timescore\":0.5},{\"rank\":2,\"timescore\":3725.5}]", "- 1");
        // Continue stays inactive until every pick-up is taken.
        Assert.StartsWith("no button", Host.Command("Continue"));
        Host.Command("w 70");
        Assert.Equal("分数8", Text("Score"));
        Assert.DoesNotContain(Engine.objects, o => o.GetComponent<PickUp>() != null && o.activeSelf);
        string time = Text("Time");
        Vector3 velocity = Velocity();
        // Once the round is complete, both the clock and the ball's forward speed stay frozen.
        Host.Command("w 60");
        Assert.Equal(time, Text("Time"));
        Assert.Equal(velocity.z, Velocity().z);
        Assert.True(Shown("Complete") && !Shown("BreakRecord"));
        Host.Command("Continue");
        // 0.5 s shows as 00:00:00:500, and 3725.5 s, which is 1 h 2 min 5.5 s, shows as
        // 01:02:05:500. The new time lands between them, and the fourth row stays empty.
        Assert.Equal(new[] { "00:00:00:500", time, "01:02:05:500", "" }, new[] { 1, 2, 3, 4 }.Select(i => Text("Rank" + i)));
    }

    [Fact]
    public void BestTimeShowsBreakRecordAndTheRankingKeepsTenFastestFirst()
    {
        // Ten stored times of 10 to 19 s are all slower than this round, so it becomes the record.
        // The saved list keeps ten entries: the new time first, then 10 to 18, with 19 dropped.
        Round("[" + string.Join(",", Enumerable.Range(1, 10).Select(i => "{\"rank\":" + i + ",\"timescore\":" + (i + 9) + "}")) + "]", "w 70");
        Assert.True(Shown("BreakRecord") && !Shown("Complete"));
        double[] times = JsonDocument.Parse(File.ReadAllText(ranklist)).RootElement.EnumerateArray().Select(e => e.GetProperty("timescore").GetDouble()).ToArray();
        Assert.True(times[0] < 2);
        Assert.Equal(Enumerable.Range(10, 9).Select(t => (double)t), times.Skip(1));
    }

    [Fact]
    public void MiniGameCountsPickUpsAndWinsAtTwelve()
    {
        Host.Load("MiniGame");
        Host.Command("a 10");
        Assert.True(Find("Player").transform.position.x < 0);
        Host.Load("MiniGame");
        // The twelve pick-ups run out to z 13. 75 frames collect eleven of them, and five more
        // frames take the last.
        Host.Command("w 75");
        Assert.Equal("Count: 11", Text("CountText"));
        Assert.Equal("", Text("WinText"));
        Host.Command("w 5");
        Assert.Equal("Count: 12", Text("CountText"));
        Assert.Equal("You Win!", Text("WinText"));
    }
}
