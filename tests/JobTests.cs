using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of shared/GAME.md, played from the start as a person would.
/// </summary>
public class JobTests
{
    [Fact]
    public void StartFadesTheLogoInThenOpensTheMainMenuAt30Fps()
    {
        // At 0.9 s the splash is mid-fade. At 0.9 + 0.3 = 1.2 s, the default settle, the menu is
        // open.
        Game.Boot(settle: 0.9);
        Assert.Equal("Splash", Player.scene);
        Assert.InRange(Game.Get<Image>("GPLogo").material.color.a, 0.5f, 1f);
        Player.Wait(0.3);
        Assert.Equal("MainSreen", Player.scene);
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Contains("ad: AdMob banner", Game.Output);
    }

    [Fact]
    public void MainMenuSwitchesSoundAndOpensTheLevelChoiceAndTheLevel()
    {
        Game.Boot();
        Assert.Equal("tu_28", Game.Sprite("Sound"));
        Game.Open("Sound");
        Assert.True(soundControl.getInstance().backgroundMusicTurnOff);
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.Equal("tu_29", Game.Sprite("Sound"));
        Game.Open("Sound");
        // A default of 5 shows that the key was stored as 0, not deleted.
        Assert.Equal(0, PlayerPrefs.GetInt("music", 5));
        Assert.Equal("tu_28", Game.Sprite("Sound"));
        // The offline view follows this machine's network, so the expectation is read from it.
        bool offline = Application.internetReachability == NetworkReachability.NotReachable;
        Assert.Equal(offline, Player.activeObjects.Any(o => o.name == "networkView"));
        Game.Open("Info");
        Assert.Contains("info~~~", Game.Output);
        Game.Open("Play");
        Assert.Equal("ChooseLevel", Player.scene);
        Game.Open("Back");
        Game.Open("Start");
        Assert.Equal("OOPS", Player.scene);
        Assert.Equal(GameMode.gameplaying, GameControl.getIntance.getGameMode());
    }

    [Fact]
    public void BackOpensTheQuitPromptNoClosesItYesQuits()
    {
        Game.Boot();
        Player.Back();
        Assert.NotNull(GameObject.Find("quitGameView"));
        Game.Open("No");
        Assert.Null(GameObject.Find("quitGameView"));
        Player.Back();
        Game.Open("Yes");
        Assert.True(Player.quit);
    }

    [Fact]
    public void LevelChoiceShowsPassedNewestAndLockedLevels()
    {
        // With LEVELID set before the scenes load, 2 is passed, 3 is the newest and 4 is locked.
        Game.Boot(before: () => PlayerPrefs.SetInt("LEVELID", 3));
        Game.Open("Play");
        Assert.Equal("tu_8", Game.Sprite("2"));
        Assert.Equal("tu_10", Game.Sprite("3"));
        Assert.Equal("tu_27", Game.Sprite("4"));
        Assert.False(GameObject.Find("4").transform.Find("Text").GetComponent<Text>().enabled);
        Game.Open("4");
        // A click on a locked level stays on the level choice.
        Assert.Equal("ChooseLevel", Player.scene);
        Game.Open("2");
        Assert.Equal("OOPS", Player.scene);
        Assert.Equal(2, GameControl.getIntance.clckLevel);
    }

    /// <summary>
    /// Tap sets both touch and mouse input, so both the Android path and the mouse path are played.
    /// </summary>
    [Theory]
    [InlineData("Android")]
    [InlineData("LinuxPlayer")]
    public void EachStuckPinCountsDownAndTheLastWinsTheLevel(string platform)
    {
        Game.Boot(platform);
        Game.Open("Start");
        Assert.NotNull(GameObject.Find("btn_touchStart"));
        GameObject disc = GameObject.Find("Image_bigCircle_L");
        // Level 1 takes four pins; `left` is the count shown after each.
        for (int left = 3; left >= 0; left--)
        {
            Player.Tap();
            Player.Wait(0.5);
            if (left == 3)
            {
                // Stuck 162 below the disc's centre, and turned with it since.
                Transform pin = disc.transform.Find("arrow(Clone)");
                Vector3 at = pin.localPosition;
                // The distance from the disc's centre is checked to one decimal place.
                Assert.Equal(162, System.Math.Sqrt(at.x * at.x + at.y * at.y), 1);
                Assert.InRange(pin.rotation.eulerAngles.z, 10, 90);
                Assert.Equal("3", Game.Get<Text>("arrowText").text);
            }
        }
        Assert.Equal("GameOver", Player.scene);
        Assert.True(GameControl.getIntance.isGameSuccess);
        // Winning level 1 unlocks level 2.
        Assert.Equal(2, GameControl.getIntance.getLevel());
    }

    [Fact]
    public void APinOntoAPinLosesAndEveryThirdLossShowsAnInterstitial()
    {
        Game.Boot();
        Game.Open("Start");
        // Four seconds apart, the second pin lands where the first one turned to.
        Player.Tap();
        Player.Wait(4);
        Player.Tap();
        Player.Wait(0.2);
        Assert.Equal(GameMode.Dead, GameControl.getIntance.getGameMode());
        // Once dead, the disc stops: its angle is the same 0.2 s later.
        float z = GameObject.Find("Image_bigCircle_L").transform.rotation.eulerAngles.z;
        Player.Wait(0.2);
        Assert.Equal(z, GameObject.Find("Image_bigCircle_L").transform.rotation.eulerAngles.z);
        // GameOver opens after 0.2 + 0.2 + 0.6 = 1.0 s.
        Player.Wait(0.6);
        Assert.Equal("GameOver", Player.scene);
        Assert.False(GameControl.getIntance.isGameSuccess);
        // Losses 2 and 3 come from the loop. No interstitial is shown after loss 1 or 2; the third
        // shows one.
        for (int loss = 2; loss <= 3; loss++)
        {
            Assert.DoesNotContain("interstitial", Game.Output);
            Game.Open("Next");
            Game.LoseLevel1();
        }
        Assert.Contains("ad: Presage interstitial", Game.Output);
    }

    [Fact]
    public void GameOverShowsTheResultAndLeadsOn()
    {
        Game.Boot();
        Game.Open("Start");
        Game.WinLevel1();
        Assert.Equal(("tu_14", "tu_15"), (Game.Sprite("Next"), Game.Sprite("result")));
        // The skip video is offered after a loss, never after a win.
        Assert.Null(GameObject.Find("Video"));
        Game.Open("Next");
        Assert.Equal(("OOPS", 2), (Player.scene, GameControl.getIntance.clckLevel));
        Game.Boot();
        Game.Open("Start");
        Game.LoseLevel1();
        Assert.Equal(("tu_16", "tu_17"), (Game.Sprite("Next"), Game.Sprite("result")));
        Assert.NotNull(GameObject.Find("Video"));
        Game.Open("Home");
        Assert.Equal("MainSreen", Player.scene);
        Game.Open("Start");
        Game.LoseLevel1();
        Game.Open("ChooseLevel");
        Assert.Equal("ChooseLevel", Player.scene);
        // Winning an old level again unlocks nothing.
        Game.Boot(before: () => PlayerPrefs.SetInt("LEVELID", 3));
        Game.Open("Play");
        Game.Open("1");
        Game.WinLevel1();
        Assert.Equal(3, GameControl.getIntance.getLevel());
    }

    [Fact]
    public void TheBannerSwapsNetworksEvery180Seconds()
    {
        Game.Boot();
        // No swap at 178 s, one at 179 s, and the swap back by 179 + 180 = 359 s.
        Player.Wait(178);
        Assert.DoesNotContain("removed", Game.Output);
        Player.Wait(1);
        Assert.Matches("AdMob banner \\S+ removed[\\s\\S]*Audience Network banner \\S+ shown", Game.Output);
        Player.Wait(180);
        Assert.Matches("Audience Network banner \\S+ removed[\\s\\S]*AdMob banner \\S+ shown", Game.Output);
    }

    [Fact]
    public void InterstitialFailuresFromTheAndroidSideCycleThreeNetworks()
    {
        // With Presage and AppLovin off, four calls cycle Audience Network, Mintegral, AdMob, then
        // Audience Network again.
        Game.Boot(before: () => AdFill.Presage = AdFill.AppLovin = false);
        for (int i = 0; i < 4; i++)
        {
            ADControl._getinstance.showInterstitial();
        }
        string[] shown = Regex.Matches(Game.Output, "ad: (.+) interstitial").Select(m => m.Groups[1].Value).ToArray();
        Assert.Equal(new[] { "Audience Network", "Mintegral", "AdMob", "Audience Network" }, shown);
    }

    [Theory]
    [InlineData(true, true, true, "Presage")]
    [InlineData(false, true, true, "AppLovin")]
    [InlineData(false, false, true, "Audience Network")]
    [InlineData(false, false, false, "Mintegral")]
    public void TheRewardedVideoFallsBackAndItsRewardSkipsTheLevel(bool presage, bool appLovin, bool audienceNetwork, string network)
    {
        Game.Boot(before: () => (AdFill.Presage, AdFill.AppLovin, AdFill.AudienceNetwork) = (presage, appLovin, audienceNetwork));
        Game.Open("Start");
        Game.LoseLevel1();
        Game.Open("Video");
        Assert.Matches("ad: " + network + " rewarded", Game.Output);
        // The reward skips level 1: the level scene opens again at level 2.
        Assert.Equal(("OOPS", 2), (Player.scene, GameControl.getIntance.getLevel()));
    }

    [Fact]
    public void OnlyPresageShowsNothingOnceNoAdsIsBought()
    {
        Game.Boot();
        // Another product's purchase leaves ads on.
        ADControl._getinstance.InappPurchSuccess("some.other.product");
        ADControl._getinstance.onlyPresage();
        Assert.Contains("ad: Presage interstitial", Game.Output);
        ADControl._getinstance.InappPurchSuccess("com.lanberel.oaotwo.noad");
        Assert.Equal(1, PlayerPrefs.GetInt("NOADS"));
        ADControl._getinstance.onlyPresage();
        // Exactly one such line: the call after the no-ads purchase showed nothing.
        Assert.Single(Regex.Matches(Game.Output, "interstitial YOUR"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void EffectsPlayOnlyWhileSoundIsOn(bool musicKeySet)
    {
        Game.Boot(before: () => { if (musicKeySet) PlayerPrefs.SetInt("music", 1); });
        Game.Open("Start");
        Player.Tap();
        Player.Wait(0.5);
        // The effect is expected only when the music key was stored before the boot.
        Assert.Equal(musicKeySet, Game.Output.Contains("play chaqiu"));
    }
}
