/*
 * Register stores one builder per scene name with Player. Each builder makes the scene's objects
 * through Make, MakeButton and MakeText, adds the game's components and fills their inspector
 * fields. Button listeners are method groups bound to those components, and a method group needs
 * its instance, so each component is added before its methods are wired. Objects made with active
 * false start hidden, and a parent passed to Make places the new object under that parent's
 * transform.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene that the scripts load, with just the objects that they look up or that the
/// inspector would wire to them, and registers the builders with the player.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Program loads this name first, and Register stores the Splash builder under it.
    /// </summary>
    public const string First = "Splash";

    public static void Register()
    {
        Player.AddScene(First, Splash);
        Player.AddScene("MainSreen", MainScreen);
        Player.AddScene("ChooseLevel", ChooseLevelScene);
        Player.AddScene("OOPS", Level);
        Player.AddScene("GameOver", GameOverScene);
    }

    /// <summary>
    /// A null parent leaves the object at the root, since parent?.transform yields null. Active
    /// false makes objects that start hidden, such as the menu's popup views and the prefab holder.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The Image goes on before the Button, so each button carries one, and GameOver's next field
    /// takes it back with GetComponent. A null onClick adds no listener, as for the level units.
    /// </summary>
    static Button MakeButton(string name, UnityAction onClick, GameObject parent = null)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    static Text MakeText(string name, GameObject parent = null) => Make(name, parent).AddComponent<Text>();

    /// <summary>
    /// A clip here is only a named object, and the name is what AudioSource.Play logs.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void Splash()
    {
        // The object kept across scenes; the Android side sends its answers to it by this name.
        GameObject game = Make("GameControl");
        game.AddComponent<GameControl>();
        soundControl sound = game.AddComponent<soundControl>();
        sound.chaqiu = Clip("chaqiu");
        sound.successClip = Clip("success");
        sound.loseClip = Clip("lose");
        sound.colliderClip = Clip("collider");
        sound.btnClickClip = Clip("btnClick");
        game.AddComponent<ADControl>();

        GameObject camera = Make("Main Camera");
        camera.AddComponent<cameraAspect>().mainCamera = camera.AddComponent<Camera>();

        Image logo = Make("GPLogo").AddComponent<Image>();
        logo.material = new Material { color = new Color(1, 1, 1, 0) };
        Make("load").AddComponent<load>().GPLogo = logo.gameObject;
    }

    static void MainScreen()
    {
        GameObject menu = Make("Mainmenu");
        Mainmenu mainmenu = menu.AddComponent<Mainmenu>();
        MainUI mainUI = menu.AddComponent<MainUI>();
        QuitGame quitGame = menu.AddComponent<QuitGame>();
        mainmenu.soundButton = MakeButton("Sound", mainmenu.SwitchSprite);
        mainmenu.networkView = Make("networkView", null, false);
        quitGame.quitGameView = Make("quitGameView", null, false);
        MakeButton("Yes", quitGame.btn_yes, quitGame.quitGameView);
        MakeButton("No", quitGame.btn_no, quitGame.quitGameView);
        MakeButton("Play", mainmenu.Play);
        MakeButton("Quit", mainmenu.quitGame);
        MakeButton("Info", mainmenu.Info);
        MakeButton("NoAds", mainmenu.NoAds);
        MakeButton("Follow", mainmenu.Follow);
        MakeButton("Rate", mainmenu.Rate);
        MakeButton("Start", mainUI.loadScene);
    }

    static void ChooseLevelScene()
    {
        MakeButton("Back", Make("ChooseLevel").AddComponent<ChooseLevel>().Back);
        // Builds 126 level buttons named "1" to "126". Each gets a LevelUnit and a child Text
        // object, but no click listener from here.
        for (int i = 1; i <= 126; i++)
        {
            Button unit = MakeButton(i.ToString(), null);
            unit.gameObject.AddComponent<LevelUnit>();
            MakeText("Text", unit.gameObject);
        }
    }

    static void Level()
    {
        playingGame game = Make("playingGame").AddComponent<playingGame>();
        game.arrowText = MakeText("arrowText").gameObject;
        game.btn_touchStart = MakeButton("btn_touchStart", game.touchStartEnable).gameObject;
        // The button is deactivated after wiring, so the level starts with it hidden.
        game.btn_touchStart.SetActive(false);
        game.xian = new[] { Make("xian_zhi", null, false), Make("xian_wan") };
        game.impacteffect = Make("impacteffect");
        game.impacteffect.AddComponent<Image>();
        MakeButton("Restart", game.restartBtn);
        game.ViewCircleGameObject = Disc("Image_bigCircle");
        game.CircleGameObject = Disc("Image_bigCircle_L");

        // The pin prefab stays out of play under an inactive holder; playingGame copies it.
        GameObject arrow = Make("arrow", Make("prefabs", null, false));
        arrow.tag = "Arrow";
        arrow.AddComponent<ArrowControl>().moveSpeed = 1500;
        PolygonCollider2D outline = arrow.AddComponent<PolygonCollider2D>();
        outline.enabled = false;
        // Scaled by the pin's (0.158, 1.4): 20 wide and 100 long, below the tip.
        outline.points = new[] { new Vector2(-63, 0), new Vector2(63, 0), new Vector2(63, -72), new Vector2(-63, -72) };
        game.arrowGameObject = arrow;
    }

    // A pin stopped at the game's y -2.5 sits 162 below the disc's centre, where the obstacle pins stand.
    static GameObject Disc(string name)
    {
        GameObject disc = Make(name);
        // With the centre at y 159.5, a stopped pin at y -2.5 is 159.5 − (−2.5) = 162 below it.
        disc.transform.localPosition = new Vector3(0, 159.5f, 0);
        disc.AddComponent<localRotation>();
        return disc;
    }

    static void GameOverScene()
    {
        GameOver over = Make("GameOver").AddComponent<GameOver>();
        over.levelNum = MakeText("levelNum");
        over.result = Make("result").AddComponent<Image>();
        // next holds the Next button's Image rather than the button, while theVideo holds the
        // Video Button itself.
        over.next = MakeButton("Next", over.Next).GetComponent<Image>();
        over.theVideo = MakeButton("Video", over.Video);
        MakeButton("Home", over.Home);
        MakeButton("ChooseLevel", over.ChooseLevel);
    }
}
