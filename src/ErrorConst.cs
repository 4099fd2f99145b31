/// <summary>
/// Holds the numeric error codes the server returns and turns a code into a message for dialogs;
/// the messages group them by range: 1xxx for login, 2xxx for the player and account, 3xxx for
/// rooms, 4xxx for play within a hand and 10001 for room creation.
/// </summary>
public class ErrorConst
{
	public static int OTHER_ERROR = 101;

	public static int LOGIN_FAIL = 1001;

	public static int NO_PLAYER_ID = 2001;

	public static int NO_ENOUGH_CARD = 2002;

	public static int DUPLICATE_LOGIN = 2003;

    public static int KICK_OUT = 2004;

    public static int NO_IN_ROOM = 3001;

	public static int NO_EXIST_ROOM = 3002;

	public static int ALLREADY_IN_ROOM = 3003;

	public static int ROOM_IN_GAME = 3004;

	public static int ROOM_ENOUGH_PEOPLE = 3005;

	public static int ROOM_NO_GAME = 3006;

	public static int ALLREADY_ASK_EXIT = 3007;

    public static int NO_IN_GAME = 4001;

	public static int NO_IN_TURN = 4002;

	public static int NO_HAS_CARD = 4003;

	public static int INVALID_TYPE = 4004;

	public static int MUST_PUSH_CARD = 4005;

	public static int NO_LARGE_CARD = 4006;

    public static int CREATE_ROOM_FAIL = 10001;

    /// <summary>
    /// Matches literal numbers, not the fields above, so a changed field value must be mirrored
    /// here by hand; some codes, such as 1002 and 3010, have a message but no field.
    /// </summary>
    public static string GetErrorMsg(int i)
	{
		switch (i)
		{
            case 1001: return "登陆失败";
            case 1002: return "openId is null";          
            case 2001: return "没有当前玩家";
            case 2002: return "没有足够房卡";
            case 2003: return "玩家在另一地方上线";
            case 2004: return "玩家被管理员踢下线";
            case 2005: return "已经填写邀请人";
            case 3001: return "当前不在房间内";
            case 3002: return "当前房间不存在";
            case 3003: return "玩家已在房间内";
            case 3004: return "该房间已在游戏中";
            case 3005: return "该房间已经满人";
            case 3006: return "该房间还未开始游戏";
            case 3007: return "玩家已申请解散";                         
            case 4001: return "当前并未在游戏中";
            case 4002: return "未轮到当前玩家出牌";
			case 4003: return "出现玩家没有的牌";
			case 4004: return "出的牌与牌型不符合";
			case 4005: return "当前轮必须出牌";
			case 4006: return "当前出的牌不够大";                         
			case 10001: return "开房失败，联系客服";
            case 11001: return "服务器维护中";
            case 2006: return "不能对自己点赞";
            case 2007: return "今天已经对该玩家点赞";
            case 3010: return "该位置已经有人";
			case 3011: return "调换的位置不正确";
			case 101: return "其他错误，请联系客服";
            case 11002: return "账号异常，请联系客服";
            default:
                // Unknown codes fall back to the number as text, e.g. 9999 gives "9999".
                return i + string.Empty;
        }
    }
}
