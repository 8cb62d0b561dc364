/*
 * Plays the game scene through typed commands, with "son" set to 1 so that "sound:" lines reach
 * the captured output. Products are the active objects that carry ProductPrefab. Lowest polls in
 * 0.2 s steps for a wanted product at the bottom of its lane. Touch converts that product's world
 * position to screen pixels and points the mouse there. The remaining tests mostly set Score.score
 * directly, wait 0.1 s so the scene can react, then check time scale, spawner pace, texts, stored
 * prefs and scene changes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Drive
{
    public GameTests()
    {
        PlayerPrefs.SetInt("son", 1);
        Open("game");
    }

    static Score Score => Get<Score>("Score");
    static GameObject[] Products => Host.Active.Where(o => o.GetComponent<ProductPrefab>() != null).ToArray();

    /// <summary>Runs until the lowest product of a lane has that tag and has fallen for 1.5 s, so that
    /// touching it from below meets no other.</summary>
    static GameObject Lowest(string tag)
    {
        // The loop allows at most 200 polls, 40 s of game time, before failing. The wait runs
        // after each failed check, never before the first one.
        for (int i = 0; i < 200; i++, Run("wait 0.2"))
        {
            // Products are grouped into lanes by exact x, and only the lowest product in each lane
            // can match. A tagged product higher up in a lane is never returned, and the 3.85
            // cut-off skips products still near the top.
            GameObject lowest = Products.GroupBy(o => o.transform.position.x)
                .Select(lane => lane.OrderBy(o => o.transform.position.y).First()).FirstOrDefault(o => o.tag == tag && o.transform.position.y < 3.85f);
            if (lowest != null) return lowest;
        }
        throw new Xunit.Sdk.XunitException("no " + tag + " product came");
    }

    static void Touch(GameObject product)
    {
        Vector3 at = product.transform.position;
        // The mapping puts world (0, 0) at screen (540, 960) with 192 pixels per unit, and aims
        // 0.9 units below the product's centre. Example: a product at (1, 2) is pressed at (732,
        // 1171.2). The pointer then moves to 0 0.
        Run($"mouse {540 + at.x * 192} {960 + (at.y - 0.9f) * 192}", "wait 0.1", "mouse 0 0", "wait 0.05");
    }

    [Fact]
    public void RoundCountsDownThenSpawnsTaggedProductsThatVanish()
    {
        // After the first 0.2 s, each countdown step of 3, 2, 1 and GO is checked and then given
        // 0.5 s.
        Run("wait 0.2");
        foreach (string step in new[] { "3", "2", "1", "GO" })
        {
            Assert.Equal(step, Get<Text>("startPlayingText").text);
            Run("wait 0.5");
        }
        Assert.False(Find("startPlayingText").activeSelf);
        Run("wait 0.1");
        GameObject product = Assert.Single(Products);
        Vector3 at = product.transform.position;
        // The spawn y is rounded to one decimal because the product has already begun to fall,
        // while x must match a spawn position exactly.
        Assert.Contains(new Vector3(at.x, (float)System.Math.Round(at.y, 1)), Get<SpawnManager>("SpawnManager").spawnPositions);
        // Child 1 holds the logo, and its name prefix must agree with the product's tag.
        string logo = product.transform.GetChild(1).gameObject.name;
        Assert.StartsWith(product.tag == "mibetro" ? "mibetroLogo" : "otherLogo", logo);
        Assert.Contains(product.GetComponent<SpriteRenderer>().color, new[] { Color.red, Color.blue, Color.green, Color.black });
        Run("wait 1");
        // After one second of falling, the vertical velocity must be -0.1 to four decimal places.
        Assert.Equal(-5 * 0.02f, product.GetComponent<Rigidbody2D>().velocity.y, 4);
        Run("wait 4");
        Assert.DoesNotContain(product, Host.Active);
    }

    [Fact]
    public void PlayerFollowsPointerStepsLanesAndEscapeRestoresTime()
    {
        // By the mapping in Touch, pixel (732, 960) is world (1, 0), which is where the player
        // must end up.
        Run("mouse 732 960", "wait 0.1");
        Assert.Equal(new Vector3(1, 0), Find("player").transform.position);
        Vector3 left = Find("leftPos").transform.position, center = Find("centerPos").transform.position, right = Find("rightPos").transform.position;
        // Each pair is a button and the lane expected after it. Pressing a third LEFT at the left
        // lane, or a third RIGHT at the right lane, must leave the player at that edge.
        foreach (var (button, lane) in new[] { ("LEFT", center), ("LEFT", left), ("LEFT", left), ("RIGHT", center), ("RIGHT", right), ("RIGHT", right) })
        {
            Run("click player BTN_" + button);
            Assert.Equal(lane, Find("player").transform.position);
        }
        // A score of 10 slows time to 0.3, and leaving with Escape must bring back a scale of 1
        // and a fixed step of 0.02.
        Score.score = 10;
        Run("wait 0.1");
        Assert.Equal(0.3f, Time.timeScale);
        Run("key Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0.02f, Time.fixedDeltaTime);
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void MibetroScoresAnyOtherEndsTheRoundAndRetryRestarts()
    {
        Touch(Lowest("mibetro"));
        Assert.Equal("Score: 1", Get<Text>("scoreText").text);
        // Prefs start empty, so the first point also raises the best score to 1.
        Assert.Equal("Bscore: 1", Get<Text>("bestScoreText").text);
        Assert.NotNull(GameObject.Find("trueExplodeParticle(Clone)"));
        Assert.NotNull(GameObject.Find("pointsText(Clone)"));
        Assert.Contains("sound: explode", output.ToString());
        Assert.False(Find("gameOverImage").activeSelf);
        Touch(Lowest("other"));
        Assert.True(Find("gameOverImage").activeSelf);
        Assert.False(Find("SpawnManager").activeSelf);
        Assert.Contains("sound: gameOver", output.ToString());
        // With the spawner inactive, the products already falling are all gone within 5.1 s.
        Run("wait 5.1");
        Assert.Empty(Products);
        // Retry resets the score to 0 but keeps the best score.
        Run("click SpawnManager BTN_RETRY", "wait 0.1");
        Assert.Equal("Score: 0", Get<Text>("scoreText").text);
        Assert.Equal("Bscore: 1", Get<Text>("bestScoreText").text);
        Assert.True(Find("SpawnManager").activeSelf);
    }

    [Fact]
    public void GameSoundsPlayOnlyWhenSonIsOne()
    {
        // This runs after the constructor set "son" to 1, so the switch to 0 takes effect during
        // play. Scoring still counts, but nothing prints "sound:".
        PlayerPrefs.SetInt("son", 0);
        Touch(Lowest("mibetro"));
        Touch(Lowest("other"));
        Assert.Equal("Score: 1", Get<Text>("scoreText").text);
        Assert.DoesNotContain("sound:", output.ToString());
    }

    [Fact]
    public void ScoreNeverGoesBelowZeroAndBestIsStoredOnceBeaten()
    {
        // A negative score is shown as 0.
        Score.score = -3;
        Run("wait 0.1");
        Assert.Equal("Score: 0", Get<Text>("scoreText").text);
        // The best score is stored once 7 beats it. Dropping to 3 afterwards changes neither the
        // label nor the stored value.
        Score.score = 7;
        Run("wait 0.1");
        Assert.Equal(7, PlayerPrefs.GetInt("bestScore"));
        Score.score = 3;
        Run("wait 0.1");
        Assert.Equal("Bscore: 7", Get<Text>("bestScoreText").text);
        Assert.Equal(7, PlayerPrefs.GetInt("bestScore"));
    }

    [Fact]
    public void ThresholdScoreSlowsAndChangesPaceThenRecolours()
    {
        // A known grey gives the later check a colour to differ from.
        Find("player").GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
        Score.score = 10;
        Run("wait 0.1");
        SpawnManager spawner = Get<SpawnManager>("SpawnManager");
        // At 10, the spawn interval 1 and speed 300 stay as they are, while time scales to 0.3 and
        // the fixed step becomes 0.006, that is 0.02 × 0.3.
        Assert.Equal((1f, 300f, 0.3f, 0.006f), (spawner.timeBetweenSpawn, spawner.productSpeed, Time.timeScale, Time.fixedDeltaTime));
        Assert.True(Find("imageAttention").activeSelf);
        // Four seconds later, time is back to normal, the warning image is hidden, and the player
        // and background share one new colour.
        Run("wait 4");
        Assert.Equal((1f, 300f, 1f, 0.02f), (spawner.timeBetweenSpawn, spawner.productSpeed, Time.timeScale, Time.fixedDeltaTime));
        Assert.False(Find("imageAttention").activeSelf);
        Color colour = Find("player").GetComponent<SpriteRenderer>().color;
        Assert.NotEqual(new Color(0.5f, 0.5f, 0.5f), colour);
        Assert.Equal(colour, Find("bg").GetComponent<SpriteRenderer>().color);
        Score.score = 20;
        // Retry, issued while the score-20 slowdown is running, must restore normal time.
        Run("wait 0.1", "click SpawnManager BTN_RETRY", "wait 0.1");
        Assert.Equal((1f, 0.02f), (Time.timeScale, Time.fixedDeltaTime));
    }

    [Fact]
    public void WinStoresTheTargetAndTheNextRoundNeedsFiftyMore()
    {
        // With fresh prefs the win target is 100. A score of 99 stays in the game, 100 loads
        // victory and stores 100, and Replay raises the target to 150.
        Assert.Equal(100, Score.ScoreForWin);
        Score.score = 99;
        Run("wait 0.1");
        Assert.Equal("game", Scene);
        Score.score = 100;
        Run("wait 0.1");
        Assert.Equal("victory", Scene);
        Assert.Equal(100, PlayerPrefs.GetInt("ScoreForWin"));
        Run("click Victory Replay", "wait 0.1");
        Assert.Equal(150, Score.ScoreForWin);
        Assert.Equal(0.02f, Time.fixedDeltaTime);
    }

    [Fact]
    public void VictoryRunsAtNormalTimeAndItsButtonsWork()
    {
        Score.score = 100;
        Run("wait 0.2");
        // The victory scene must run at normal time even though it was reached from a scoring
        // state.
        Assert.Equal((1f, 0.02f), (Time.timeScale, Time.fixedDeltaTime));
        Run("click Victory GetMyArticle", "click Victory Replay", "wait 0.1");
        Assert.Contains("open URL: tel:+15555550100", output.ToString());
        Assert.Equal("game", Scene);
        // Replay has left the victory scene, so it is opened again to test Escape.
        Open("victory");
        Run("key Escape", "wait 0.1");
        Assert.Equal("menu", Scene);
    }
}
