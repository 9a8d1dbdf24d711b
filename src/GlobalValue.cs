/// <summary>
/// Values shared across scenes.
/// </summary>
public static class GlobalValue
{
    // 1 shows the reward video button in the game's menu.
    public static int VideoAppear = 1;
}
