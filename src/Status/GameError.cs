/*
 * Defines the game error codes that protobuf-net serializes by their explicit numeric values.
 */
namespace Status
{
    using ProtoBuf;

    /// <summary>
    /// Each ProtoEnum Value equals its member's number, so the wire value matches the integer and
    /// declaration order doesn't matter; for example, E_PLAYER_KICKOUT travels as 0xca, which is
    /// 202.
    /// </summary>
    [ProtoContract(Name="GameError")]
    public enum GameError
    {
        [ProtoEnum(Name="E_CONFIG_ERROR", Value=0x1f5)]
        E_CONFIG_ERROR = 0x1f5,
        [ProtoEnum(Name="E_NOT_ENOUGH_GOLD", Value=1)]
        E_NOT_ENOUGH_GOLD = 1,
        [ProtoEnum(Name="E_ONLINE_MAX", Value=0x1f6)]
        E_ONLINE_MAX = 0x1f6,
        [ProtoEnum(Name="E_PLAYER_CREATE_FAILED", Value=0xc9)]
        E_PLAYER_CREATE_FAILED = 0xc9,
        [ProtoEnum(Name="E_PLAYER_KICKOUT", Value=0xca)]
        E_PLAYER_KICKOUT = 0xca,
        [ProtoEnum(Name="E_REGISTER_MAX", Value=0x1f7)]
        E_REGISTER_MAX = 0x1f7
    }
}
