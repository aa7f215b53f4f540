using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as example/ does, on a fresh player, and reads what it did.
/// </summary>
static class Game
{
    static StringWriter output = new StringWriter();

    public static string Output => output.ToString();

    public static void Boot(string platform = "Android", Action before = null, double settle = 1.2)
    {
        Environment.SetEnvironmentVariable("UNITY_PLATFORM", platform);
        // The path is cleared before DeleteAll so that each boot starts with no prefs and no file
        // is written.
        Player.Reset();
        PlayerPrefs.path = null;
        PlayerPrefs.DeleteAll();
        // Every network fills unless `before` turns one off, since it runs after this.
        AdFill.AdMob = AdFill.AudienceNetwork = AdFill.Presage = AdFill.Mintegral = AdFill.AppLovin = true;
        MintegralManager.onInterstitialLoadedEvent = null;
        MintegralManager.onInterstitialFailedEvent = MintegralManager.onInterstitialShownFailedEvent = null;
        MintegralManager.onRewardedVideoFailedEvent = MintegralManager.onRewardedVideoShownFailedEvent = MintegralManager.onRewardedVideoClosedEvent = null;
        before?.Invoke();
        // The writer is swapped after `before`, so Output holds only what this boot logs.
        output = new StringWriter();
        Console.SetOut(output);
        Scenes.Register();
        Player.Load(Scenes.First);
        Player.Wait(settle);
    }

    public static void Open(string button)
    {
        Assert.True(Player.Click(button), "no button " + button);
        // One more frame after the click, so the scene it opened has also had an Update.
        Player.Frame();
    }

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static string Sprite(string name) => Get<UnityEngine.UI.Image>(name).overrideSprite?.name;

    // Two pins fired one turn of level 1's disc apart meet.
    public static void LoseLevel1()
    {
        Player.Tap();
        Player.Wait(4);
        Player.Tap();
        Player.Wait(1);
    }

    public static void WinLevel1()
    {
        for (int i = 0; i < 4; i++)
        {
            Player.Tap();
            Player.Wait(0.5);
        }
    }
}
