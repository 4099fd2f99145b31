/*
 * Defines protobuf-net message contracts for a recorded game. GameProgress wraps three parts: a
 * ProInfo header, a ProProgress holding a list of rounds, and a ProResult with end, win and time
 * values and a list of score players. Each optional scalar sits in a nullable backing field, so a
 * field counts as present only once it is assigned. Getters hide absence by returning 0 or an
 * empty string, and the paired Specified, ShouldSerialize and Reset members expose and clear that
 * presence for the serializer. Repeated fields are read-only lists filled in place, and every
 * class keeps unknown fields in an extension object so they survive a round trip.
 */
#pragma warning disable CS1591, CS0612, NUnit2012, NUnit2005
namespace Progress
{
  /// <summary>
  /// Header of a game record: fields 1 to 8 are optional scalars and field 9 is a repeated list of
  /// room players. A fresh instance has every scalar unset, so serializing it writes only what was
  /// assigned.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ProInfo")]
  public class ProInfo : global::ProtoBuf.IExtensible
  {
    public ProInfo() {}
    
    /// <summary>
    /// Null means the field was never set or was cleared. This nullability, not the value 0,
    /// decides whether gameId is written, so assigning 0 explicitly still sends it.
    /// </summary>
    private int? _gameId;
    /// <summary>
    /// TwosComplement writes the int as a plain varint, so small non-negative values stay short
    /// while any negative value takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gameId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gameId
    {
      // Reading an unset field yields 0, which cannot be told apart from an explicit 0; check
      // gameIdSpecified when the difference matters.
      get { return _gameId ?? default(int); }
      set { _gameId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gameIdSpecified
    {
      get { return _gameId != null; }
      // Acts only when the requested state differs from the current one. Example: with _gameId
      // null, setting true stores this.gameId, which is 0. With _gameId 7, setting true does
      // nothing and 7 stays, while setting false nulls it.
      set { if (value == (_gameId == null)) _gameId = value ? this.gameId : (int?)null; }
    }
    /// <summary>
    /// protobuf-net finds these by naming convention: ShouldSerialize skips the field while it is
    /// unset, and Reset clears it back to unset.
    /// </summary>
    private bool ShouldSerializegameId() { return gameIdSpecified; }
    private void ResetgameId() { gameIdSpecified = false; }

    private int? _roomId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roomId
    {
      get { return _roomId ?? default(int); }
      set { _roomId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roomIdSpecified
    {
      get { return _roomId != null; }
      set { if (value == (_roomId == null)) _roomId = value ? this.roomId : (int?)null; }
    }
    private bool ShouldSerializeroomId() { return roomIdSpecified; }
    private void ResetroomId() { roomIdSpecified = false; }

    private int? _roomNo;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roomNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roomNo
    {
      get { return _roomNo ?? default(int); }
      set { _roomNo = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roomNoSpecified
    {
      get { return _roomNo != null; }
      set { if (value == (_roomNo == null)) _roomNo = value ? this.roomNo : (int?)null; }
    }
    private bool ShouldSerializeroomNo() { return roomNoSpecified; }
    private void ResetroomNo() { roomNoSpecified = false; }

    private int? _creator;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"creator", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int creator
    {
      get { return _creator ?? default(int); }
      set { _creator = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool creatorSpecified
    {
      get { return _creator != null; }
      set { if (value == (_creator == null)) _creator = value ? this.creator : (int?)null; }
    }
    private bool ShouldSerializecreator() { return creatorSpecified; }
    private void Resetcreator() { creatorSpecified = false; }

    private int? _betType;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"betType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int betType
    {
      get { return _betType ?? default(int); }
      set { _betType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool betTypeSpecified
    {
      get { return _betType != null; }
      set { if (value == (_betType == null)) _betType = value ? this.betType : (int?)null; }
    }
    private bool ShouldSerializebetType() { return betTypeSpecified; }
    private void ResetbetType() { betTypeSpecified = false; }

    private int? _roundType;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"roundType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roundType
    {
      get { return _roundType ?? default(int); }
      set { _roundType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roundTypeSpecified
    {
      get { return _roundType != null; }
      set { if (value == (_roundType == null)) _roundType = value ? this.roundType : (int?)null; }
    }
    private bool ShouldSerializeroundType() { return roundTypeSpecified; }
    private void ResetroundType() { roundTypeSpecified = false; }

    private int? _currRound;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"currRound", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int currRound
    {
      get { return _currRound ?? default(int); }
      set { _currRound = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool currRoundSpecified
    {
      get { return _currRound != null; }
      set { if (value == (_currRound == null)) _currRound = value ? this.currRound : (int?)null; }
    }
    private bool ShouldSerializecurrRound() { return currRoundSpecified; }
    private void ResetcurrRound() { currRoundSpecified = false; }

    private string _time;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string time
    {
      // An unset string reads as empty text rather than null, so callers never get null from time.
      get { return _time ?? string.Empty; }
      set { _time = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timeSpecified
    {
      get { return _time != null; }
      // Marking time as specified while it is null stores string.Empty, so an empty string is then
      // sent on the wire.
      set { if (value == (_time == null)) _time = value ? this.time : (string)null; }
    }
    private bool ShouldSerializetime() { return timeSpecified; }
    private void Resettime() { timeSpecified = false; }

    /// <summary>
    /// Read-only with no setter: deserialization appends decoded players to this same list, and
    /// callers add or remove entries directly instead of replacing it. An empty list writes nothing
    /// for field 9.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Progress.ProRoomPlayer> _players = new global::System.Collections.Generic.List<Progress.ProRoomPlayer>();
    [global::ProtoBuf.ProtoMember(9, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Progress.ProRoomPlayer> players
    {
      get { return _players; }
    }
    /// <summary>
    /// Created lazily by GetExtensionObject when createIfMissing is true. It holds fields this
    /// contract does not declare, so they are written back out unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only the repeated rounds list at field 1; the list order is the order the rounds are
  /// encoded and decoded.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ProProgress")]
  public class ProProgress : global::ProtoBuf.IExtensible
  {
    public ProProgress() {}
    
    private readonly global::System.Collections.Generic.List<Progress.ProRound> _rounds = new global::System.Collections.Generic.List<Progress.ProRound>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rounds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Progress.ProRound> rounds
    {
      get { return _rounds; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Uses the same nullable presence pattern as ProInfo for end, win and time, with field 4 a
  /// repeated list of score players.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ProResult")]
  public class ProResult : global::ProtoBuf.IExtensible
  {
    public ProResult() {}
    
    private int? _end;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int end
    {
      get { return _end ?? default(int); }
      set { _end = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool endSpecified
    {
      get { return _end != null; }
      // Setting endSpecified to true on an unset field stores 0; setting it to false discards any
      // stored value.
      set { if (value == (_end == null)) _end = value ? this.end : (int?)null; }
    }
    private bool ShouldSerializeend() { return endSpecified; }
    private void Resetend() { endSpecified = false; }

    private int? _win;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int win
    {
      get { return _win ?? default(int); }
      set { _win = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool winSpecified
    {
      get { return _win != null; }
      set { if (value == (_win == null)) _win = value ? this.win : (int?)null; }
    }
    private bool ShouldSerializewin() { return winSpecified; }
    private void Resetwin() { winSpecified = false; }

    private string _time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string time
    {
      get { return _time ?? string.Empty; }
      set { _time = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timeSpecified
    {
      get { return _time != null; }
      // Same as the other time field: turning it on from null stores an empty string.
      set { if (value == (_time == null)) _time = value ? this.time : (string)null; }
    }
    private bool ShouldSerializetime() { return timeSpecified; }
    private void Resettime() { timeSpecified = false; }

    /// <summary>
    /// Appended to in place on deserialization, like ProInfo.players; a result with no players
    /// serializes without field 4.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Progress.ProScorePlayer> _players = new global::System.Collections.Generic.List<Progress.ProScorePlayer>();
    [global::ProtoBuf.ProtoMember(4, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Progress.ProScorePlayer> players
    {
      get { return _players; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Top-level record that combines the header, the round list and the result under tags 1, 3 and
  /// 4.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameProgress")]
  public class GameProgress : global::ProtoBuf.IExtensible
  {
    public GameProgress() {}
    
    /// <summary>
    /// Message fields have no presence flag of their own: null means absent and is not written. A
    /// decoded message leaves null any part missing from the input, so readers must null-check
    /// info, progress and result.
    /// </summary>
    private Progress.ProInfo _info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Progress.ProInfo info
    {
      get { return _info; }
      set { _info = value; }
    }
    private Progress.ProProgress _progress = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Progress.ProProgress progress
    {
      get { return _progress; }
      set { _progress = value; }
    }
    private Progress.ProResult _result = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Progress.ProResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Keeps undeclared fields, so data under tag numbers not declared here survives a decode and
    /// re-encode.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore CS1591, CS0612, NUnit2012, NUnit2005
