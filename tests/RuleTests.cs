/*
 * Checks game rules with xUnit against the game code itself: parsing of level XML, the shipped
 * level data, the phases of a rotating disc, the level cap, pin spacing on level 126, and when the
 * GameOver scene shows a Video object. Most tests call Game.Boot first, some seeding the stored
 * level through its before callback, while Player advances time and frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests
{
    [Fact]
    public void LevelDataNeedsChangeCountFirstIgnoresEntriesPastItAndTakesTheLastId()
    {
        playingGame game = new playingGame();
        // Level files write decimals with a point, whatever the device's language.
        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
        // A German culture reads "1.5" as fifteen, so 1.5 in time1 shows the parser ignores the
        // current culture.
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        game.ProcessGameDataFromXML(new TextAsset("<plist><a id='3'><time1>9</time1></a><b id='7'><ChangeCount>2</ChangeCount>"
            + "<time1>1.5</time1><angleSpeed1>10</angleSpeed1><time2>2</time2><angleSpeed2>20</angleSpeed2><time3>3</time3>"
            + "<originBall>5</originBall><readyBall>6</readyBall></b></plist>"));
        // Both a and b carry an id, and 7 means the later one wins.
        Assert.Equal(7, game.modeType);
        System.Globalization.CultureInfo.CurrentCulture = culture;
        // ChangeCount is 2, so time3 is dropped and only two entries are read.
        Assert.Equal(new[] { 1.5f, 2f }, game.time1);
        Assert.Equal(new[] { 10f, 20f }, game.angleSpeed);
        Assert.Equal((5, 6), (game.inballsNum, game.outballsNum));
    }

    [Fact]
    public void EveryShippedLevelLoadsAWinnableLevel()
    {
        Game.Boot();
        for (int level = 1; level <= 126; level++)
        {
            playingGame game = new playingGame();
            game.Load_Data_From_XML(level);
            Assert.True(game.changCount > 0 && game.time1.All(t => t > 0), "level " + level);
            // The lower bound of 1 and the upper bound of 24 minus inballsNum mean every level
            // needs at least one ball and no more than 24 in total.
            Assert.InRange(game.outballsNum, 1, 24 - game.inballsNum);
        }
    }

    [Fact]
    public void TheDiscsPhasesLoopBackToTheFirst()
    {
        Game.Boot();
        localRotation disc = new GameObject("disc").AddComponent<localRotation>();
        (disc.rotateSpeed, disc.rotateSpeedTime, disc.isRotate) = (new[] { 90f, -30f }, new[] { 1f, 1f }, true);
        float[] z = new float[4];
        // Samples inside the second phase, then inside the first again.
        foreach (var (i, seconds) in new[] { (0, 1.2), (1, 0.2), (2, 0.8), (3, 0.2) })
        {
            Player.Wait(seconds);
            z[i] = disc.transform.rotation.eulerAngles.z;
        }
        Assert.True(z[1] < z[0] && z[3] > z[2], string.Join(" ", z));
    }

    [Fact]
    public void ProgressStopsAt126()
    {
        Game.Boot();
        GameControl.getIntance.setLevel(126);
        // Asking for 127 must leave the stored level at 126.
        GameControl.getIntance.setLevel(127);
        Assert.Equal(126, GameControl.getIntance.getLevel());
    }

    [Fact]
    public void TwelveObstaclePinsStand30DegreesApart()
    {
        Game.Boot(before: () => PlayerPrefs.SetInt("LEVELID", 126));
        Game.Open("Play");
        Game.Open("126");
        Transform disc = GameObject.Find("Image_bigCircle_L").transform;
        float[] angles = Player.activeObjects.Where(o => o.transform.parent == disc).Select(p => p.transform.localRotation.eulerAngles.z).OrderBy(a => a).ToArray();
        // Rounding absorbs float error in eulerAngles, and sorting makes the order of the children
        // irrelevant.
        Assert.Equal(Enumerable.Range(0, 12).Select(i => i * 30f), angles.Select(a => (float)System.Math.Round(a)));
    }

    [Theory]
    [InlineData(2, 1)]
    [InlineData(126, 126)]
    public void TheSkipVideoIsOfferedOnlyOnTheNewestLevelBelow126(int newest, int played)
    {
        Game.Boot(before: () => PlayerPrefs.SetInt("LEVELID", newest));
        GameControl.getIntance.clckLevel = played;
        SceneManager.LoadScene("GameOver");
        Player.Frame();
        // Two frames let the scene finish loading and its start-up code run before the check.
        Player.Frame();
        Assert.Null(GameObject.Find("Video"));
    }
}
