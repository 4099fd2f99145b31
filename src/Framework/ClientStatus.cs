namespace Com.Nucleus.Game.Utility
{
    public enum ClientStatus
    {
        NONE,
        CONNECTING,
        /// <summary>
        /// Connected: sending and receiving.
        /// </summary>
        LOGINED,
        CLOSED,
    }
}
