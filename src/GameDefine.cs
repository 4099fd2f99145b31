/// <summary>
/// 扑克牌花色
/// </summary>
public enum PokerType
{
	/// <summary>
	/// 方块
	/// </summary>
	Diamond = 0,
	/// <summary>
	/// 梅花
	/// </summary>
	Club 	= 1,
	/// <summary>
	/// 红桃
	/// </summary>
	Heart 	= 2,
	/// <summary>
	/// 黑桃
	/// </summary>
	Sporade	= 3
};

/// <summary>
/// 游戏投注类型
/// </summary>
public static class BetType{

    /// <summary>
    /// 普通
    /// </summary>
    public const int NORMAL = 0x00;

    /// <summary>
    /// 5-10-K
    /// </summary>
    public const int H510K = 0x01;

    /// <summary>
    /// 3张7
    /// </summary>
    public const int HAS7 = 0x02;

    /// <summary>
    /// 有J
    /// </summary>
    public const int HASJ = 0x04;

    /// <summary>
    /// 有K
    /// </summary>
    public const int HASK = 0x08;

    /// <summary>
    /// 有A
    /// </summary>
    public const int HASA = 0x10;

    /// <summary>
    /// 十不翻
    /// </summary>
    public const int TENBOMB = 0x20;

}

/// <summary>
/// Choice made at the end of a replay: go on to the next game or close the replay.
/// </summary>
public enum ReplayViewGameOverResult{
	/// <summary>
	/// 下一盘
	/// </summary>
	Next,

	/// <summary>
	/// 关闭回放
	/// </summary>
	Close

}

/// <summary>
/// 对话框UI的结果
/// </summary>
public enum DialogUIResult
{
    /// <summary>
    /// 确认
    /// </summary>
    Confirm,
    /// <summary>
    /// 取消
    /// </summary>
    Cancel,
    /// <summary>
    /// 关闭
    /// </summary>
    Close
}

/// <summary>
/// 玩家牌型
/// </summary>
public enum PokerCombo
{
	/// <summary>
	/// 尚未确定
	/// </summary>
	Will = -1,
	/// <summary>
	/// 空
	/// </summary>
	Null = -1,
	/// <summary>
	/// 单牌
	/// </summary>
	Singal = 1,
	/// <summary>
	/// 对子
	/// </summary>
	Pair = 2,
	/// <summary>
	/// 三条及三带二
	/// </summary>
	ThreeBandOne = 3,
	
	/// <summary>
	/// 葫芦
	/// </summary>
	ThreeBandTwo = 4,
	
	/// <summary>
	/// 一条龙带两对
	/// </summary>
	QuencePair = 5,	
	/// <summary>
	/// 一条龙
	/// </summary>
	Quence = 6,	
	/// <summary>
	/// 炸弹
	/// </summary>
	Bomb = 7,	
	/// <summary>
	/// 510K
	/// </summary>
	K50 = 8,
	/// <summary>
	/// 飞机
	/// </summary>
	Aircraft = 9
};

/// <summary>
/// 平台枚举
/// </summary>
public enum Platform
{
	SINA 				= 0,	/// <summary> 新浪微博 </summary>	
	WEIXIN 				= 1,	/// <summary> 微信好友 </summary>
	WEIXIN_CIRCLE 	= 2,	/// <summary> 微信朋友圈 </summary>	
	QQ 					= 3,	/// <summary> QQ好友 </summary>	
	QZONE 				= 4,	/// <summary> QQ空间 </summary>	
	FACEBOOK 			= 5,	/// <summary> FaceBook </summary>	
	TWITTER 			= 6,	/// <summary> TWITTER </summary>	
};

/// <summary>
/// ReBack is negative to keep reconnection apart from the ordinary table states 0 to 2.
/// </summary>
public enum GameState
{
	ReBack  = -1,	// 中途断线，重连回到游戏
	Idle 	= 0 ,	// 桌子上未坐人
	Waiting = 1 ,   // 等待其他玩家准备
	Playing = 2     // 游戏开始
}
