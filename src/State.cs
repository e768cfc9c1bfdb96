namespace WindowsGame1
{
    /// <summary>
    /// Screen codes that the screens return from Update, matching Game1's codes.
    /// </summary>
    public enum State
    {
        none = 0,
        main = 1,
        newGame = 2,
        profile = 4,
        shop = 5,
        options = 6
    }
}
