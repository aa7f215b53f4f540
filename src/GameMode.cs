/// <summary>
/// Game states; playingGame reads input only while the mode is gameplaying.
/// </summary>
public enum GameMode
{
    Normal = 0,
    MainMenu = 1,
    gameplaying = 2,
    Dead = 3,
    gameover = 4,
    gamewin = 5,
}
