/// <summary>
/// Room and game message codes sent by name; the values are HP.Code's.
/// </summary>
public enum NetAction
{
    OUTROOM_REQ = 3006,
    READY_RESQ = 4002,
    GAME_CARD_SEND = 4003
}

/// <summary>
/// Hand order chosen by the sort toggle (GameManager.cardSortType).
/// </summary>
public enum CardSortType
{
    TypeFirst = 0,
    BombFirst = 1
}

/// <summary>
/// RoomPlayerInfo.status. PAY: the seat has been charged for a game under way.
/// </summary>
public enum PlayerRoomStatus
{
    DEFAULT = 0,
    READY = 1,
    PAY = 2
}

/// <summary>
/// RoomInfo.status.
/// </summary>
public enum RoomStatus
{
    Ready = 0,
    Playing = 1
}

/// <summary>
/// HPGameTurnRes.ctrl: Proactive leads freely, Passive must beat the last play or pass.
/// </summary>
public enum TurnCtrlType
{
    Proactive = 0,
    Passive = 1
}

/// <summary>
/// GamePlayerInfo.team: players with the same team other than None are partners.
/// </summary>
public enum Team
{
    None = 0,
    A = 1,
    B = 2
}

/// <summary>
/// HPGameOverRes.type. Each value picks the result banner: 1, 2 and 6 their own, 3 to 5 a shared
/// one. The table shows the hands left for 3 to 5; the result screen reveals them for 3 (base
/// score 1) and 4 (base score 0.5).
/// </summary>
public enum GameOverType
{
    Win = 1,
    Lose = 2,
    Roundtimeover = 3,
    OverAllEvent = 4,
    Dismissroom = 5,
    Draw = 6
}
