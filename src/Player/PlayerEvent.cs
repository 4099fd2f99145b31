namespace Player
{
    /// <summary>
    /// Player message codes sent by name; the values are HP.Code's.
    /// </summary>
    public enum PlayerEvent
    {
        PLAYER_PRAISE_INFO = 2012
    }
}
