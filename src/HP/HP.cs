/*
 * Protobuf-mapped enums for message codes and system-level frame kinds. Each ProtoEnum attribute
 * repeats the member's name and number, so the value that goes over the wire equals the C#
 * integer. Code is grouped by thousands: 1xxx holds P_LOGIN, 2xxx the P_PLAYER codes, 3xxx the
 * P_ROOM codes, 4xxx the P_GAME codes, 6xxx chat, 7xxx notice and 8xxx mail.
 */
using ProtoBuf;

namespace HP
{
	/// <summary>
	/// Numbers inside a block are not contiguous: 2008 to 2010 and 4008 are not declared, and there
	/// is no 5xxx block. A new code must take a number that no member already uses.
	/// </summary>
	[ProtoContract(Name = "Code")]
	public enum Code
	{
		[ProtoEnum(Name = "P_LOGIN", Value = 1001)]
		P_LOGIN = 1001,
		[ProtoEnum(Name = "P_PLAYER", Value = 2001)]
		P_PLAYER = 2001,
		[ProtoEnum(Name = "P_PLAYER_RECORD", Value = 2002)]
		P_PLAYER_RECORD = 2002,
		[ProtoEnum(Name = "P_PLAYER_KICKOUT", Value = 2003)]
		P_PLAYER_KICKOUT = 2003,
		[ProtoEnum(Name = "P_PLAYER_ADDRESS", Value = 2004)]
		P_PLAYER_ADDRESS = 2004,
		[ProtoEnum(Name = "P_PLAYER_MODE", Value = 2005)]
		P_PLAYER_MODE = 2005,
		[ProtoEnum(Name = "P_PLAYER_VIDEO", Value = 2006)]
		P_PLAYER_VIDEO = 2006,
		[ProtoEnum(Name = "P_PLAYER_OWN_ROOM", Value = 2007)]
		P_PLAYER_OWN_ROOM = 2007,
		[ProtoEnum(Name = "P_PLAYER_INVITE", Value = 2011)]
		P_PLAYER_INVITE = 2011,
		[ProtoEnum(Name = "P_PLAYER_PRAISE", Value = 2012)]
		P_PLAYER_PRAISE = 2012,
		[ProtoEnum(Name = "P_PLAYER_SUBMIT", Value = 2013)]
		P_PLAYER_SUBMIT = 2013,
		/// <summary>
		/// Room codes run without gaps from 3001 to 3011.
		/// </summary>
		[ProtoEnum(Name = "P_ROOM", Value = 3001)]
		P_ROOM = 3001,
		[ProtoEnum(Name = "P_ROOM_CREATE", Value = 3002)]
		P_ROOM_CREATE = 3002,
		[ProtoEnum(Name = "P_ROOM_JOIN", Value = 3003)]
		P_ROOM_JOIN = 3003,
		[ProtoEnum(Name = "P_ROOM_ADD", Value = 3004)]
		P_ROOM_ADD = 3004,
		[ProtoEnum(Name = "P_ROOM_REMOVE", Value = 3005)]
		P_ROOM_REMOVE = 3005,
		[ProtoEnum(Name = "P_ROOM_EXIT", Value = 3006)]
		P_ROOM_EXIT = 3006,
		[ProtoEnum(Name = "P_ROOM_GET", Value = 3007)]
		P_ROOM_GET = 3007,
		[ProtoEnum(Name = "P_ROOM_ASK_EXIT", Value = 3008)]
		P_ROOM_ASK_EXIT = 3008,
		[ProtoEnum(Name = "P_ROOM_GET_PLAYER", Value = 3009)]
		P_ROOM_GET_PLAYER = 3009,
		[ProtoEnum(Name = "P_ROOM_CHANGE", Value = 3010)]
		P_ROOM_CHANGE = 3010,
		[ProtoEnum(Name = "P_ROOM_UPDATEPOS", Value = 3011)]
		P_ROOM_UPDATEPOS = 3011,
		[ProtoEnum(Name = "P_GAME", Value = 4001)]
		P_GAME = 4001,
		[ProtoEnum(Name = "P_GAME_READY", Value = 4002)]
		P_GAME_READY = 4002,
		[ProtoEnum(Name = "P_GAME_SEND", Value = 4003)]
		P_GAME_SEND = 4003,
		[ProtoEnum(Name = "P_GAME_SYNC", Value = 4004)]
		P_GAME_SYNC = 4004,
		[ProtoEnum(Name = "P_GAME_TURN", Value = 4005)]
		P_GAME_TURN = 4005,
		[ProtoEnum(Name = "P_GAME_LAST", Value = 4006)]
		P_GAME_LAST = 4006,
		[ProtoEnum(Name = "P_GAME_OVER", Value = 4007)]
		P_GAME_OVER = 4007,
		[ProtoEnum(Name = "P_GAME_GET", Value = 4009)]
		P_GAME_GET = 4009,
		[ProtoEnum(Name = "P_GAME_UPDATE", Value = 4010)]
		P_GAME_UPDATE = 4010,
		[ProtoEnum(Name = "P_GAME_SCORE", Value = 4011)]
		P_GAME_SCORE = 4011,
		/// <summary>
		/// The chat, notice and mail blocks each start at x001, like every other block's first
		/// code.
		/// </summary>
		[ProtoEnum(Name = "P_CHAT", Value = 6001)]
		P_CHAT = 6001,
		[ProtoEnum(Name = "P_CHAT_SEND", Value = 6002)]
		P_CHAT_SEND = 6002,
		[ProtoEnum(Name = "P_NOTICE", Value = 7001)]
		P_NOTICE = 7001,
		[ProtoEnum(Name = "P_MAIL_NEW", Value = 8001)]
		P_MAIL_NEW = 8001,
		[ProtoEnum(Name = "P_MAIL_GET", Value = 8002)]
		P_MAIL_GET = 8002
	}

	/// <summary>
	/// Sys starts at 1, so its values 1 to 4 do not overlap numerically with any four-digit Code
	/// value.
	/// </summary>
	[ProtoContract(Name = "Sys")]
	public enum Sys
	{
		[ProtoEnum(Name = "DATA_WRAPPER", Value = 1)]
		DATA_WRAPPER = 1,
		[ProtoEnum(Name = "KEY_EXCHANGE", Value = 2)]
		KEY_EXCHANGE = 2,
		[ProtoEnum(Name = "HEART_BEAT", Value = 3)]
		HEART_BEAT = 3,
		[ProtoEnum(Name = "ERROR_CODE", Value = 4)]
		ERROR_CODE = 4
	}
}
