/*
 * Protobuf-mapped enums for chat channels, kick reasons and notice kinds. Each ProtoEnum Name and
 * Value repeats its C# member, so the serialized number equals the enum's integer value, and the
 * two must be changed together.
 */
using ProtoBuf;

namespace Const
{
	[ProtoContract(Name = "ChatType")]
	public enum ChatType
	{
		[ProtoEnum(Name = "CHAT_WORLD", Value = 1)]
		CHAT_WORLD = 1,
		[ProtoEnum(Name = "CHAT_BROADCAST", Value = 2)]
		CHAT_BROADCAST = 2,
		[ProtoEnum(Name = "WORLD_BROADCAST", Value = 3)]
		WORLD_BROADCAST = 3,
		[ProtoEnum(Name = "CHAT_PERSONAL", Value = 4)]
		CHAT_PERSONAL = 4
	}

	[ProtoContract(Name = "KickReason")]
	public enum KickReason
	{
		[ProtoEnum(Name = "SERVER_RESTART", Value = 1)]
		SERVER_RESTART = 1,
		[ProtoEnum(Name = "DUPLICATE_LOGIN", Value = 2)]
		DUPLICATE_LOGIN = 2
	}

	[ProtoContract(Name = "NoticeType")]
	public enum NoticeType
	{
		[ProtoEnum(Name = "NEW_MAIL", Value = 1)]
		NEW_MAIL = 1,
		[ProtoEnum(Name = "NEW_MSG", Value = 2)]
		NEW_MSG = 2,
		[ProtoEnum(Name = "GIFT_NEW_MSG", Value = 3)]
		GIFT_NEW_MSG = 3
	}
}
