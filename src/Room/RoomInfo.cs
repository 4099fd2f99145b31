/*
 * Protobuf-net message type for the room header, with eight numbered fields. Each scalar and
 * string field keeps a nullable backing field, where null means "not present on the wire". Its
 * getter turns null into 0 or an empty string, and its paired Specified property reports and
 * toggles presence. The private ShouldSerialize/Reset methods follow the naming pattern that
 * protobuf-net and System.ComponentModel look up by reflection, so absent fields are skipped when
 * writing. The repeated dismiss field and the extension object have no presence flag of their own.
 */
#pragma warning disable CS1591, CS0612, NUnit2012, NUnit2005
namespace Room
{
  /// <summary>
  /// Room header. isOwner holds the owner's uid; type is the rule bit set; a non-empty dismiss
  /// list (uids that agreed) means a dissolution vote is open, with dismissTime seconds left.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoomInfo")]
  public class RoomInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A new instance has every optional field absent and an empty dismiss list.
    /// </summary>
    public RoomInfo() {}
    
    /// <summary>
    /// Null means roomNo was never set or received. The getter still returns 0 then, so only
    /// roomNoSpecified tells "absent" from an explicit 0.
    /// </summary>
    private int? _roomNo;
    /// <summary>
    /// TwosComplement writes a plain varint, so a negative value takes ten bytes on the wire.
    /// </summary>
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
      // This acts only when the requested presence differs from the current one. Setting true
      // while absent stores the getter's 0, so the field becomes present with value 0. Setting
      // false while present discards the value. Setting true while already present keeps the
      // value, e.g. 42 stays 42.
      set { if (value == (_roomNo == null)) _roomNo = value ? this.roomNo : (int?)null; }
    }
    /// <summary>
    /// Because this returns the presence flag, an absent roomNo is left out of the output, while an
    /// explicit 0 is written.
    /// </summary>
    private bool ShouldSerializeroomNo() { return roomNoSpecified; }
    private void ResetroomNo() { roomNoSpecified = false; }
    
    /// <summary>
    /// The round, curr, status and type fields below follow the same nullable presence pattern as
    /// roomNo, with field numbers 2 to 5.
    /// </summary>
    private int? _round;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int round
    {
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
    
    private int? _curr;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curr
    {
      get { return _curr ?? default(int); }
      set { _curr = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool currSpecified
    {
      get { return _curr != null; }
      set { if (value == (_curr == null)) _curr = value ? this.curr : (int?)null; }
    }
    private bool ShouldSerializecurr() { return currSpecified; }
    private void Resetcurr() { currSpecified = false; }
    
    private int? _status;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int status
    {
      get { return _status ?? default(int); }
      set { _status = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool statusSpecified
    {
      get { return _status != null; }
      set { if (value == (_status == null)) _status = value ? this.status : (int?)null; }
    }
    private bool ShouldSerializestatus() { return statusSpecified; }
    private void Resetstatus() { statusSpecified = false; }
    
    private int? _type;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type ?? default(int); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified
    {
      get { return _type != null; }
      set { if (value == (_type == null)) _type = value ? this.type : (int?)null; }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }
    
    /// <summary>
    /// For this string field, null means absent, but the getter hands callers an empty string. An
    /// explicitly assigned empty string counts as present and is serialized.
    /// </summary>
    private string _isOwner;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isOwner", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string isOwner
    {
      get { return _isOwner ?? string.Empty; }
      set { _isOwner = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isOwnerSpecified
    {
      get { return _isOwner != null; }
      set { if (value == (_isOwner == null)) _isOwner = value ? this.isOwner : (string)null; }
    }
    private bool ShouldSerializeisOwner() { return isOwnerSpecified; }
    private void ResetisOwner() { isOwnerSpecified = false; }
    
    /// <summary>
    /// The list is readonly and has no setter, so deserialization appends items to this instance.
    /// Merging into an existing object therefore adds to the list rather than replacing it. An
    /// empty list writes nothing, and there is no Specified flag for it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _dismiss = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(7, Name=@"dismiss", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> dismiss
    {
      get { return _dismiss; }
    }
    
    /// <summary>
    /// Same presence rule as the other ints: a zero dismissTime reads the same as an absent one
    /// unless dismissTimeSpecified is checked.
    /// </summary>
    private int? _dismissTime;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"dismissTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dismissTime
    {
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
    /// Holds fields whose tags are not declared here, so that data read and written again keeps
    /// them. GetExtensionObject creates it lazily only when createIfMissing is true. The interface
    /// is implemented explicitly, which keeps the method off the public surface.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore CS1591, CS0612, NUnit2012, NUnit2005
