/// <summary>
/// Names the event keys passed between network handlers and the UI. Senders and listeners match on
/// the string value, not on the constant's name. Because these are const, each value is compiled
/// into every caller that uses it.
/// </summary>
public class EventConst
{
	public const string START_CONNECT_SERVER = "START_CONNECT_SERVER";

	public const string CONNECT_SERVER_SUCCESS = "CONNECT_SERVER_SUCCESS";

	public const string CONNECT_SERVER_ERROR = "CONNECT_SERVER_ERROR";

	/// <summary>
	/// The value differs from the name: a listener registered for "SHOW_GAME_TYPE_UI" receives this
	/// event.
	/// </summary>
	public const string HIDE_MANIN_UI = "SHOW_GAME_TYPE_UI";

	public const string SHOW_MANIN_UI = "SHOW_MANIN_UI";

	public const string LOGIN_SERVER = "LOGIN_SERVER";

	/// <summary>
	/// PlayerController sends this after it stores the player's data in PlayerManager, so listeners
	/// read the updated data.
	/// </summary>
	public const string PLAYER_UPDATE_INFO = "PLAYER_UPDATE_INFO";

	public const string ROOM_REBACK_ROOM = "ROOM_REBACK_ROOM";

	public const string ROOM_RENDER_ROOM_DATA = "ROOM_RENDER_ROOM_DATA";

	public const string ROOM_RENDER_PLAYER = "ROOM_RENDER_PLAYER";

	public const string ROOM_ADD_PLAYER_DATA = "ROOM_ADD_PLAYER_DATA";

	public const string ROOM_REMOVE_PLAYER_DATA = "ROOM_REMOVE_PLAYER_DATA";

	public const string ROOM_UPDATE_PLAYER_POS = "ROOM_UPDATE_PLAYER_POS";

	public const string GAME_ADD_LAST_PLAYER_CARD = "GAME_ADD_LAST_PLAYER_CARD";

	public const string GAME_RENDER_PLAYER_GAME_INFO = "GAME_RENDER_PLAYER_GAME_INFO";

    public const string GAME_TURN_CHANGE = "GAME_TURN_CHANGE";

    public const string GAME_SYNC_CARD = "GAME_SYNC_CARD";

    public const string GAME_START = "GAME_START";

    public const string GAME_OVER = "GAME_OVER";

    public const string GAME_SENF_CARD_ERROR = "GAME_SENF_CARD_ERROR";

    public const string GAME_UPDATE = "GAME_UPDATE";

    public const string GAME_REFRESH_JOCKER = "GAME_REFRESH_JOCKER";

    public const string GAME_REFRESH_SCORE = "GAME_REFRESH_SCORE";

    public const string GAME_RENDER_SCORE = "GAME_RENDER_SCORE";

    /// <summary>
    /// Its value begins with "Game_", not "GAME_"; use the constant rather than typing the key.
    /// </summary>
    public const string GAME_CLEAN_PREGAME_INFO = "Game_CLEAN_PREGAME_INFO";

    public const string GAME_BAO_TURN_REFRESH = "GAME_BAO_TURN_REFRESH";

    public const string GAME_BAO_RESULT = "GAME_BAO_RESULT";

    public const string RENDER_OVER_DATA = "RENDER_OVER_DATA";

    public const string CHAT_GET_MESSAGE = "CHAT_GET_MESSAGE";

    public const string RENDER_TAN_PAI = "RENDER_TAN_PAI";

    public const string TAN_PAI_OVER = "TAN_PAI_OVER";

    public const string REFRESH_DISSOLUTION_UI = "REFRESH_DISSOLUTION_UI";

    public const string RENDER_NOTICE = "RENDER_NOTICE";

    public const string REFRESH_READY_STATE = "REFRESH_READY_STATE";

    public const string RENDER_MAIL_ITEM = "RENDER_MAIL_ITEM";

    public const string RENDER_RECORD_ITEM = "RENDER_RECORD_ITEM";

    public const string PLAY_BOMB_EFFECT = "PLAY_BOMB_EFFECT";

    public const string UPDATE_PLAYERINFO_PANEL = "UPDATE_PLAYERINFO_PANEL";

    /// <summary>
    /// PlayerController raises this with the literal "RENDER_OWN_ROOM" and a "list" parameter
    /// holding the room infos, matching this value.
    /// </summary>
    public const string RENDER_OWN_ROOM = "RENDER_OWN_ROOM";
}
