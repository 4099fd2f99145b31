/*
 * Declares a protobuf-net snapshot message with three optional integers and one nested PlayerInfo
 * message, plus a store for unknown fields. The integers sit in nullable backing fields, so
 * presence is tracked apart from value. The getter returns 0 when a field is absent, and the
 * Specified property reports and toggles presence. The ShouldSerialize and Reset methods let
 * protobuf-net omit or clear each field. Tags jump from 3 to 6, so no member here uses tags 4 or
 * 5.
 */
using System;
using ProtoBuf;


namespace Player
{
  [System.Serializable, ProtoBuf.ProtoContract(Name=@"PlayerSnapshotInfo")]
  public class PlayerSnapshotInfo : ProtoBuf.IExtensible
  {
    private int? _version;
    /// <summary>
    /// TwosComplement writes plain varints: non-negative values stay compact, but a negative value
    /// takes ten bytes, unlike ZigZag encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int version
    {
      // Returns 0 when absent, so a stored 0 and a missing version read the same; versionSpecified
      // tells them apart.
      get { return _version ?? default(int); }
      set { _version = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool versionSpecified
    {
      get { return _version != null; }
      set { if (value == (_version == null)) _version = value ? this.version : (int?)null; }
    }
    private bool ShouldSerializeversion() { return versionSpecified; }
    private void Resetversion() { versionSpecified = false; }

    private int? _playerId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int playerId
    {
      get { return _playerId ?? default(int); }
      set { _playerId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool playerIdSpecified
    {
      get { return _playerId != null; }
      set { if (value == (_playerId == null)) _playerId = value ? this.playerId : (int?)null; }
    }
    private bool ShouldSerializeplayerId() { return playerIdSpecified; }
    private void ResetplayerId() { playerIdSpecified = false; }

    /// <summary>
    /// Unlike the integers, this nested message has no Specified pair. Presence is simply whether
    /// the reference is null, and the getter returns null rather than an empty instance.
    /// </summary>
    private PlayerInfo _playerInfo;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PlayerInfo playerInfo
    {
      get { return _playerInfo; }
      set { _playerInfo = value; }
    }

    private int? _lastLogoutTime;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"lastLogoutTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lastLogoutTime
    {
      get { return _lastLogoutTime ?? default(int); }
      set { _lastLogoutTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastLogoutTimeSpecified
    {
      get { return _lastLogoutTime != null; }
      set { if (value == (_lastLogoutTime == null)) _lastLogoutTime = value ? this.lastLogoutTime : (int?)null; }
    }
    private bool ShouldSerializelastLogoutTime() { return lastLogoutTimeSpecified; }
    private void ResetlastLogoutTime() { lastLogoutTimeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Passes the field by ref so the helper can create and store the extension object on first use
    /// when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
