/*
 * Defines the room messages exchanged through protobuf-net. Requests for create, join, vote,
 * player lookup and seat change pair with single-result or multi-field replies. HPRoomRes carries
 * the room state, and HPRoomAddRes, HPRoomRemoveRes and HPRoomUpdatePosRes carry player lists, uid
 * lists and a uid with a pos. Most scalars are optional: a nullable backing value marks presence,
 * getters return 0 or an empty string when absent, and the Specified flag separates the two cases.
 * Each object keeps unknown tags in its own extensionObject.
 */
#pragma warning disable CS1591, CS0612, NUnit2012, NUnit2005
namespace Room
{
  /// <summary>
  /// Whole room (3001). gamePlayers is empty unless a hand is under way.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPRoomRes")]
  public class HPRoomRes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The three lists exist from construction and room starts null, so a decoded response with no
    /// tags leaves room null and every list empty.
    /// </summary>
    public HPRoomRes() {}
    
    /// <summary>
    /// Getter-only: decoded RoomPlayerInfo entries are appended here, and callers add or clear
    /// rather than assign a new list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Room.RoomPlayerInfo> _roomPlayers = new global::System.Collections.Generic.List<Room.RoomPlayerInfo>();
    /// <summary>
    /// A repeated field is written once per entry, so three players produce three tag-1 records.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"roomPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Room.RoomPlayerInfo> roomPlayers
    {
      get { return _roomPlayers; }
    }
    
    /// <summary>
    /// room is a nested message with no Specified flag, so null means absent. A null room is not
    /// written, and DefaultValue(null) records null as its default; code reading room must handle
    /// null.
    /// </summary>
    private Room.RoomInfo _room = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"room", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Room.RoomInfo room
    {
      get { return _room; }
      set { _room = value; }
    }
    
    /// <summary>
    /// Decoded Game.GamePlayerInfo entries; an absent tag 3 leaves the list empty, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Game.GamePlayerInfo> _gamePlayers = new global::System.Collections.Generic.List<Game.GamePlayerInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"gamePlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Game.GamePlayerInfo> gamePlayers
    {
      get { return _gamePlayers; }
    }
    
    /// <summary>
    /// Repeated Game.PunishJokerCard messages under the wire name joker; the count equals the
    /// number of tag-4 entries received.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Game.PunishJokerCard> _joker = new global::System.Collections.Generic.List<Game.PunishJokerCard>();
    [global::ProtoBuf.ProtoMember(4, Name=@"joker", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Game.PunishJokerCard> joker
    {
      get { return _joker; }
    }
    
    /// <summary>
    /// Created only on demand, so a response without unknown tags never allocates it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with two optional ints, roundType at tag 1 and betType at tag 2; an unset one is not
  /// written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPRoomCreate")]
  public class HPRoomCreate : global::ProtoBuf.IExtensible
  {
    public HPRoomCreate() {}
    
    private int? _roundType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roundType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roundType
    {
      // Assigning 0 still marks roundType present and writes it, unlike never assigning it.
      get { return _roundType ?? default(int); }
      set { _roundType = value; }
    }
    /// <summary>
    /// XmlIgnore and Browsable(false) keep this presence flag out of XmlSerializer output and
    /// property grids; it only mirrors whether _roundType is null.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roundTypeSpecified
    {
      get { return _roundType != null; }
      // Example: on a new HPRoomCreate, roundTypeSpecified = true makes roundType a present 0, and
      // roundTypeSpecified = false then removes it again.
      set { if (value == (_roundType == null)) _roundType = value ? this.roundType : (int?)null; }
    }
    /// <summary>
    /// Through protobuf-net's ShouldSerialize and Reset naming pattern, roundType is written only
    /// while present, and a reset returns it to absent.
    /// </summary>
    private bool ShouldSerializeroundType() { return roundTypeSpecified; }
    private void ResetroundType() { roundTypeSpecified = false; }
    
    private int? _betType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"betType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int betType
    {
      // betType reads 0 until it is set or decoded.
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
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply holding one optional int result; an absent result and a result of 0 both read as 0, so
  /// resultSpecified separates them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPRoomCreateRes")]
  public class HPRoomCreateRes : global::ProtoBuf.IExtensible
  {
    public HPRoomCreateRes() {}
    
    private int? _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int result
    {
      // Reads 0 both when 0 was sent and when no result was sent.
      get { return _result ?? default(int); }
      set { _result = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultSpecified
    {
      get { return _result != null; }
      set { if (value == (_result == null)) _result = value ? this.result : (int?)null; }
    }
    private bool ShouldSerializeresult() { return resultSpecified; }
    private void Resetresult() { resultSpecified = false; }
    
    /// <summary>
    /// Lazily allocated holder for unrecognised tags; it stays null until GetExtensionObject is
    /// called with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with one optional int roomNo at tag 1, encoded as a varint.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPRoomJoin")]
  public class HPRoomJoin : global::ProtoBuf.IExtensible
  {
    public HPRoomJoin() {}
    
    private int? _roomNo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roomNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      // roomNoSpecified = true on a fresh request makes roomNo a present 0, so 0 is sent as the
      // room number.
      set { if (value == (_roomNo == null)) _roomNo = value ? this.roomNo : (int?)null; }
    }
    private bool ShouldSerializeroomNo() { return roomNoSpecified; }
    private void ResetroomNo() { roomNoSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply with one optional int result, laid out like the create and exit replies but a separate
  /// type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPRoomJoinRes")]
  public class HPRoomJoinRes : global::ProtoBuf.IExtensible
  {
    public HPRoomJoinRes() {}
    
    /// <summary>
    /// Backing int? for result, null until it is decoded or assigned.
    /// </summary>
    private int? _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int result
    {
      get { return _result ?? default(int); }
      set { _result = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultSpecified
    {
      get { return _result != null; }
      // Setting resultSpecified to false on a decoded reply clears the result, so re-encoding
      // omits it.
      set { if (value == (_result == null)) _result = value ? this.result : (int?)null; }
    }
    private bool ShouldSerializeresult() { return resultSpecified; }
    private void Resetresult() { resultSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only a repeated list of Room.RoomPlayerInfo, so an instance with no entries and no
  /// extension data encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPRoomAddRes")]
  public class HPRoomAddRes : global::ProtoBuf.IExtensible
  {
    public HPRoomAddRes() {}
    
    /// <summary>
    /// Entries keep wire order, and duplicates are not filtered.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Room.RoomPlayerInfo> _players = new global::System.Collections.Generic.List<Room.RoomPlayerInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Room.RoomPlayerInfo> players
    {
      get { return _players; }
    }
    
    /// <summary>
    /// Even a message with only a list keeps unknown tags here, so extra tags survive a decode and
    /// re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a repeated list of string ids; each string on the wire becomes one list entry, in
  /// order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPRoomRemoveRes")]
  public class HPRoomRemoveRes : global::ProtoBuf.IExtensible
  {
    public HPRoomRemoveRes() {}
    
    /// <summary>
    /// The list is getter-only and never null; duplicate and empty strings pass through unchanged.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _ids = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ids", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> ids
    {
      get { return _ids; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply with a single optional int result at tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPRoomExitRes")]
  public class HPRoomExitRes : global::ProtoBuf.IExtensible
  {
    public HPRoomExitRes() {}
    
    /// <summary>
    /// Absence of tag 1 is stored as null here.
    /// </summary>
    private int? _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int result
    {
      get { return _result ?? default(int); }
      set { _result = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultSpecified
    {
      get { return _result != null; }
      set { if (value == (_result == null)) _result = value ? this.result : (int?)null; }
    }
    private bool ShouldSerializeresult() { return resultSpecified; }
    private void Resetresult() { resultSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Dissolution vote (3008): 1 asks or agrees, 0 refuses.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPRoomAskExit")]
  public class HPRoomAskExit : global::ProtoBuf.IExtensible
  {
    public HPRoomAskExit() {}
    
    /// <summary>
    /// isAgree is a plain int, so values other than 0 and 1 encode and decode unchanged. An absent
    /// isAgree reads the same as an explicit 0 unless isAgreeSpecified is checked.
    /// </summary>
    private int? _isAgree;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isAgree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isAgree
    {
      get { return _isAgree ?? default(int); }
      set { _isAgree = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isAgreeSpecified
    {
      get { return _isAgree != null; }
      set { if (value == (_isAgree == null)) _isAgree = value ? this.isAgree : (int?)null; }
    }
    private bool ShouldSerializeisAgree() { return isAgreeSpecified; }
    private void ResetisAgree() { isAgreeSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Dissolution vote state (3008): isAgree 0 ends the vote; dismiss lists the uids that agreed.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPRoomAskExitRes")]
  public class HPRoomAskExitRes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The reply holds five optional scalars plus the dismiss list. Each scalar tracks presence
    /// separately, so a reply may carry isAgree without uid or name.
    /// </summary>
    public HPRoomAskExitRes() {}
    
    private int? _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int result
    {
      // result and isAgree are independent; each is read separately and may be absent on its own.
      get { return _result ?? default(int); }
      set { _result = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultSpecified
    {
      get { return _result != null; }
      set { if (value == (_result == null)) _result = value ? this.result : (int?)null; }
    }
    private bool ShouldSerializeresult() { return resultSpecified; }
    private void Resetresult() { resultSpecified = false; }
    
    private int? _isAgree;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isAgree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isAgree
    {
      // An absent isAgree reads 0, the same as an explicit 0 at tag 2; isAgreeSpecified separates
      // the two.
      get { return _isAgree ?? default(int); }
      set { _isAgree = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isAgreeSpecified
    {
      get { return _isAgree != null; }
      set { if (value == (_isAgree == null)) _isAgree = value ? this.isAgree : (int?)null; }
    }
    private bool ShouldSerializeisAgree() { return isAgreeSpecified; }
    private void ResetisAgree() { isAgreeSpecified = false; }
    
    private string _uid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uid
    {
      // uid is a string in this message and reads as an empty string when absent.
      get { return _uid ?? string.Empty; }
      set { _uid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool uidSpecified
    {
      get { return _uid != null; }
      // Turning uidSpecified on for an absent uid stores an empty string and makes it present, so
      // an empty uid is then written.
      set { if (value == (_uid == null)) _uid = value ? this.uid : (string)null; }
    }
    private bool ShouldSerializeuid() { return uidSpecified; }
    private void Resetuid() { uidSpecified = false; }
    
    private string _name;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name ?? string.Empty; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      get { return _name != null; }
      set { if (value == (_name == null)) _name = value ? this.name : (string)null; }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }
    
    private int? _dismissTime;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dismissTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dismissTime
    {
      // dismissTime reads 0 when the tag is absent; a negative value would take ten bytes on the
      // wire.
      get { return _dismissTime ?? default(int); }
      set { _dismissTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dismissTimeSpecified
    {
      get { return _dismissTime != null; }
      set { if (value == (_dismissTime == null)) _dismissTime = value ? this.dismissTime : (int?)null; }
    }
    private bool ShouldSerializedismissTime() { return dismissTimeSpecified; }
    private void ResetdismissTime() { dismissTimeSpecified = false; }
    
    /// <summary>
    /// Strings from tag 6 are appended in order without deduplication, so a uid sent twice appears
    /// twice.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _dismiss = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(6, Name=@"dismiss", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> dismiss
    {
      get { return _dismiss; }
    }
    
    /// <summary>
    /// Holds any tags beyond 1 to 6 seen during decoding.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with one optional string uid at tag 1; assigning null makes it absent again.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPRoomGetPlayer")]
  public class HPRoomGetPlayer : global::ProtoBuf.IExtensible
  {
    public HPRoomGetPlayer() {}
    
    private string _uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uid
    {
      get { return _uid ?? string.Empty; }
      set { _uid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool uidSpecified
    {
      get { return _uid != null; }
      // Example: after uid = null, uidSpecified reads false; uidSpecified = true then makes uid an
      // empty string that is written.
      set { if (value == (_uid == null)) _uid = value ? this.uid : (string)null; }
    }
    private bool ShouldSerializeuid() { return uidSpecified; }
    private void Resetuid() { uidSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply with result, uid, round, praise and total, each optional with its own presence flag. A
  /// reply may carry some and omit others; an omitted int reads 0 and an omitted uid reads as an
  /// empty string.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPRoomGetPlayerRes")]
  public class HPRoomGetPlayerRes : global::ProtoBuf.IExtensible
  {
    public HPRoomGetPlayerRes() {}
    
    private int? _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int result
    {
      get { return _result ?? default(int); }
      set { _result = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultSpecified
    {
      get { return _result != null; }
      set { if (value == (_result == null)) _result = value ? this.result : (int?)null; }
    }
    private bool ShouldSerializeresult() { return resultSpecified; }
    private void Resetresult() { resultSpecified = false; }
    
    private string _uid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uid
    {
      get { return _uid ?? string.Empty; }
      set { _uid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool uidSpecified
    {
      get { return _uid != null; }
      set { if (value == (_uid == null)) _uid = value ? this.uid : (string)null; }
    }
    private bool ShouldSerializeuid() { return uidSpecified; }
    private void Resetuid() { uidSpecified = false; }
    
    private int? _round;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int round
    {
      // round reads 0 when the reply omits it.
      get { return _round ?? default(int); }
      set { _round = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roundSpecified
    {
      get { return _round != null; }
      set { if (value == (_round == null)) _round = value ? this.round : (int?)null; }
    }
    private bool ShouldSerializeround() { return roundSpecified; }
    private void Resetround() { roundSpecified = false; }
    
    private int? _praise;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"praise", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int praise
    {
      // praise and total are separate ints; neither is derived from the other here.
      get { return _praise ?? default(int); }
      set { _praise = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool praiseSpecified
    {
      get { return _praise != null; }
      set { if (value == (_praise == null)) _praise = value ? this.praise : (int?)null; }
    }
    private bool ShouldSerializepraise() { return praiseSpecified; }
    private void Resetpraise() { praiseSpecified = false; }
    
    private int? _total;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total
    {
      get { return _total ?? default(int); }
      set { _total = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalSpecified
    {
      // totalSpecified is false when tag 5 was not received or was cleared.
      get { return _total != null; }
      set { if (value == (_total == null)) _total = value ? this.total : (int?)null; }
    }
    private bool ShouldSerializetotal() { return totalSpecified; }
    private void Resettotal() { totalSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Seat change request (3010): pos is the wanted seat, 1 to 4.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPRoomChange")]
  public class HPRoomChange : global::ProtoBuf.IExtensible
  {
    public HPRoomChange() {}
    
    /// <summary>
    /// pos is not checked against any seat range: 0, which is also what an absent pos reads as, or
    /// 9 would be sent unchanged.
    /// </summary>
    private int? _pos;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos
    {
      get { return _pos ?? default(int); }
      set { _pos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posSpecified
    {
      get { return _pos != null; }
      // Example: posSpecified = true on a new request stores pos 0 and makes it present; pos = 3
      // afterwards simply overwrites it.
      set { if (value == (_pos == null)) _pos = value ? this.pos : (int?)null; }
    }
    private bool ShouldSerializepos() { return posSpecified; }
    private void Resetpos() { posSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply with one optional int result.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPRoomChangeRes")]
  public class HPRoomChangeRes : global::ProtoBuf.IExtensible
  {
    public HPRoomChangeRes() {}
    
    private int? _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int result
    {
      get { return _result ?? default(int); }
      set { _result = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultSpecified
    {
      get { return _result != null; }
      set { if (value == (_result == null)) _result = value ? this.result : (int?)null; }
    }
    private bool ShouldSerializeresult() { return resultSpecified; }
    private void Resetresult() { resultSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Same lazy extension storage as the other messages; each instance keeps its own.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs a string uid at tag 1 with an int pos at tag 2. Either may be absent, reading as an
  /// empty string or 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPRoomUpdatePosRes")]
  public class HPRoomUpdatePosRes : global::ProtoBuf.IExtensible
  {
    public HPRoomUpdatePosRes() {}
    
    private string _uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uid
    {
      // Reads as an empty string when absent, so a missing uid and an empty one look alike without
      // uidSpecified.
      get { return _uid ?? string.Empty; }
      set { _uid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool uidSpecified
    {
      get { return _uid != null; }
      set { if (value == (_uid == null)) _uid = value ? this.uid : (string)null; }
    }
    private bool ShouldSerializeuid() { return uidSpecified; }
    private void Resetuid() { uidSpecified = false; }
    
    private int? _pos;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos
    {
      get { return _pos ?? default(int); }
      // Assigning pos marks it present even when the value is 0.
      set { _pos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posSpecified
    {
      get { return _pos != null; }
      // Clearing posSpecified drops pos, so only uid is written.
      set { if (value == (_pos == null)) _pos = value ? this.pos : (int?)null; }
    }
    private bool ShouldSerializepos() { return posSpecified; }
    private void Resetpos() { posSpecified = false; }
    
    /// <summary>
    /// Fields with tags other than 1 and 2 land here when decoding and are written back on encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore CS1591, CS0612, NUnit2012, NUnit2005
