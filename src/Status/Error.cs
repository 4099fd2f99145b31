/*
 * Protobuf-mapped server error codes. Each ProtoEnum repeats its member's name and number, so the
 * serialized value equals the C# integer.
 */
using ProtoBuf;

namespace Status
{
	/// <summary>
	/// The numbering has gaps: 6 to 8 and 14 to 16 are not declared, so values in those ranges have
	/// no named member here. A new error must not reuse any declared number.
	/// </summary>
	[ProtoContract(Name = "Error")]
	public enum Error
	{
		[ProtoEnum(Name = "CONFIG_ERROR", Value = 1)]
		CONFIG_ERROR = 1,
		[ProtoEnum(Name = "ONLINE_MAX_LIMIT", Value = 2)]
		ONLINE_MAX_LIMIT = 2,
		[ProtoEnum(Name = "REGISTER_MAX_LIMIT", Value = 3)]
		REGISTER_MAX_LIMIT = 3,
		[ProtoEnum(Name = "PLAYER_CREATE_FAILED", Value = 4)]
		PLAYER_CREATE_FAILED = 4,
		[ProtoEnum(Name = "PLAYER_KICKOUT", Value = 5)]
		PLAYER_KICKOUT = 5,
		[ProtoEnum(Name = "SERVER_GRAY_STATE", Value = 9)]
		SERVER_GRAY_STATE = 9,
		[ProtoEnum(Name = "PARAMS_INVALID", Value = 10)]
		PARAMS_INVALID = 10,
		[ProtoEnum(Name = "CONFIG_NOT_FOUND", Value = 11)]
		CONFIG_NOT_FOUND = 11,
		[ProtoEnum(Name = "DATA_NOT_FOUND", Value = 12)]
		DATA_NOT_FOUND = 12,
		[ProtoEnum(Name = "GOLD_NOT_ENOUGH", Value = 13)]
		GOLD_NOT_ENOUGH = 13,
		[ProtoEnum(Name = "CLIENT_VERSION_NOT_FIT", Value = 17)]
		CLIENT_VERSION_NOT_FIT = 17,
		[ProtoEnum(Name = "EQUIP_NOT_FOUND", Value = 18)]
		EQUIP_NOT_FOUND = 18,
		[ProtoEnum(Name = "ROLE_NOT_FOUND", Value = 19)]
		ROLE_NOT_FOUND = 19,
		[ProtoEnum(Name = "PLAYER_FORBIDDEN", Value = 20)]
		PLAYER_FORBIDDEN = 20
	}
}
