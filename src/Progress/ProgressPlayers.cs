#pragma warning disable CS1591, CS0612, NUnit2012, NUnit2005
namespace Progress
{
  /// <summary>
  /// A seat in ProInfo.players: position 1 to 4, pokers the dealt hand.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ProRoomPlayer")]
  public class ProRoomPlayer : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Parameterless constructor for protobuf-net; the pokers list already exists from its
    /// initializer, so decoding appends into it.
    /// </summary>
    public ProRoomPlayer() {}
    
    private int? _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      // An absent id reads as 0, the same as a sent 0; only idSpecified tells them apart.
      get { return _id ?? default(int); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      // A flag write acts only when it changes presence. True on an absent id stores 0 and makes
      // it present; false on a present id resets it to null.
      set { if (value == (_id == null)) _id = value ? this.id : (int?)null; }
    }
    /// <summary>
    /// protobuf-net matches ShouldSerializeid and Resetid by name, so tag 1 is written only while
    /// idSpecified is true.
    /// </summary>
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }
    
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      // An unsent name reads as string.Empty. Assigning null makes it absent again, while
      // assigning an empty string keeps it present and writes it.
      get { return _name ?? string.Empty; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      get { return _name != null; }
      // Setting true on an absent name stores the getter's empty string, so the field is then
      // written with zero length.
      set { if (value == (_name == null)) _name = value ? this.name : (string)null; }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }
    
    private string _icon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      // An absent icon reads as an empty string rather than null, so callers never get a null
      // reference from this getter.
      get { return _icon ?? string.Empty; }
      set { _icon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool iconSpecified
    {
      get { return _icon != null; }
      set { if (value == (_icon == null)) _icon = value ? this.icon : (string)null; }
    }
    private bool ShouldSerializeicon() { return iconSpecified; }
    private void Reseticon() { iconSpecified = false; }
    
    private int? _position;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int position
    {
      // No range is checked here: any int passes through, including the 0 that an absent position
      // reads as.
      get { return _position ?? default(int); }
      set { _position = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool positionSpecified
    {
      get { return _position != null; }
      // Setting positionSpecified to false drops the value entirely, so it is not written and
      // reads back as 0.
      set { if (value == (_position == null)) _position = value ? this.position : (int?)null; }
    }
    private bool ShouldSerializeposition() { return positionSpecified; }
    private void Resetposition() { positionSpecified = false; }
    
    private int? _score;
    /// <summary>
    /// TwosComplement writes score as a plain varint, so a negative score such as -5 costs ten
    /// bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score ?? default(int); }
      set { _score = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool scoreSpecified
    {
      get { return _score != null; }
      set { if (value == (_score == null)) _score = value ? this.score : (int?)null; }
    }
    private bool ShouldSerializescore() { return scoreSpecified; }
    private void Resetscore() { scoreSpecified = false; }
    
    /// <summary>
    /// Nested Game.BetCard messages in wire order. The list is getter-only and never null, so
    /// callers fill or clear this same instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Game.BetCard> _pokers = new global::System.Collections.Generic.List<Game.BetCard>();
    [global::ProtoBuf.ProtoMember(6, Name=@"pokers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Game.BetCard> pokers
    {
      get { return _pokers; }
    }
    
    /// <summary>
    /// Keeps wire fields with unknown tags so that re-serializing this object writes them back; it
    /// is created on first demand when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One round of plays, replayed one entry per tick.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ProRound")]
  public class ProRound : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The players list is created at construction, so a round with no entries decodes to an empty
    /// list rather than null.
    /// </summary>
    public ProRound() {}
    
    /// <summary>
    /// Entries are appended in the order they arrive on the wire, which is the order a consumer
    /// iterating the list sees.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Progress.ProRoundPlayer> _players = new global::System.Collections.Generic.List<Progress.ProRoundPlayer>();
    [global::ProtoBuf.ProtoMember(1, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Progress.ProRoundPlayer> players
    {
      get { return _players; }
    }
    
    /// <summary>
    /// The field is passed by ref so the shared helper can allocate it and store it on first use.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One entry of a round. The replay reads each key only when present: type (0 a pass, else
  /// pokers were played), winLevel (finishing place), updates (score changes).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ProRoundPlayer")]
  public class ProRoundPlayer : global::ProtoBuf.IExtensible
  {
    public ProRoundPlayer() {}
    
    private int? _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      // id, type and winLevel all read 0 when absent, so only the Specified flags show which keys
      // an entry carried.
      get { return _id ?? default(int); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      set { if (value == (_id == null)) _id = value ? this.id : (int?)null; }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }
    
    private int? _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      // An entry with no type tag reads type 0 just like an explicit 0; typeSpecified is false
      // only in the first case.
      get { return _type ?? default(int); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified
    {
      get { return _type != null; }
      // Turning typeSpecified on for an absent type stores 0, so it is then written as an explicit
      // 0.
      set { if (value == (_type == null)) _type = value ? this.type : (int?)null; }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }
    
    /// <summary>
    /// The cards of this entry. If the list is empty, nothing is written for tag 3.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Game.BetCard> _pokers = new global::System.Collections.Generic.List<Game.BetCard>();
    [global::ProtoBuf.ProtoMember(3, Name=@"pokers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Game.BetCard> pokers
    {
      get { return _pokers; }
    }
    
    private int? _winLevel;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"winLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int winLevel
    {
      // An absent winLevel reads as 0; winLevelSpecified is the only way to tell it from a sent 0.
      get { return _winLevel ?? default(int); }
      set { _winLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool winLevelSpecified
    {
      get { return _winLevel != null; }
      // Clearing the flag on a present winLevel sets it back to null; clearing it again does
      // nothing.
      set { if (value == (_winLevel == null)) _winLevel = value ? this.winLevel : (int?)null; }
    }
    private bool ShouldSerializewinLevel() { return winLevelSpecified; }
    private void ResetwinLevel() { winLevelSpecified = false; }
    
    /// <summary>
    /// ProScoreUpdate records carried by this entry, appended in wire order during decoding; an
    /// empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Progress.ProScoreUpdate> _updates = new global::System.Collections.Generic.List<Progress.ProScoreUpdate>();
    [global::ProtoBuf.ProtoMember(5, Name=@"updates", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Progress.ProScoreUpdate> updates
    {
      get { return _updates; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs an int uid (tag 1) with an int addGameScore (tag 2). Both are optional with nullable
  /// backing fields and read 0 when absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ProScoreUpdate")]
  public class ProScoreUpdate : global::ProtoBuf.IExtensible
  {
    public ProScoreUpdate() {}
    
    private int? _uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int uid
    {
      get { return _uid ?? default(int); }
      set { _uid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool uidSpecified
    {
      get { return _uid != null; }
      // Flipping uidSpecified from false to true stores 0 as the uid; setting it to true again
      // keeps the present value.
      set { if (value == (_uid == null)) _uid = value ? this.uid : (int?)null; }
    }
    private bool ShouldSerializeuid() { return uidSpecified; }
    private void Resetuid() { uidSpecified = false; }
    
    private int? _addGameScore;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"addGameScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int addGameScore
    {
      // Any int is accepted, but as a TwosComplement varint a negative value always takes ten
      // bytes: -10 encodes in ten bytes while 10 encodes in one.
      get { return _addGameScore ?? default(int); }
      set { _addGameScore = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool addGameScoreSpecified
    {
      get { return _addGameScore != null; }
      set { if (value == (_addGameScore == null)) _addGameScore = value ? this.addGameScore : (int?)null; }
    }
    private bool ShouldSerializeaddGameScore() { return addGameScoreSpecified; }
    private void ResetaddGameScore() { addGameScoreSpecified = false; }
    
    /// <summary>
    /// Per-instance store for unrecognised tags, kept across a decode and re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A row of ProResult.players: base, bomb and joker points, total score, win 0 or 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ProScorePlayer")]
  public class ProScorePlayer : global::ProtoBuf.IExtensible
  {
    public ProScorePlayer() {}
    
    private int? _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id ?? default(int); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      set { if (value == (_id == null)) _id = value ? this.id : (int?)null; }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }
    
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
    
    private string _icon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon ?? string.Empty; }
      set { _icon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool iconSpecified
    {
      get { return _icon != null; }
      set { if (value == (_icon == null)) _icon = value ? this.icon : (string)null; }
    }
    private bool ShouldSerializeicon() { return iconSpecified; }
    private void Reseticon() { iconSpecified = false; }
    
    private int? _base;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"base", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int @base
    {
      get { return _base ?? default(int); }
      set { _base = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool baseSpecified
    {
      get { return _base != null; }
      // this.@base reads the current value, 0 when absent, before it is stored, the same as the
      // other flags.
      set { if (value == (_base == null)) _base = value ? this.@base : (int?)null; }
    }
    private bool ShouldSerializebase() { return baseSpecified; }
    private void Resetbase() { baseSpecified = false; }
    
    private int? _bomb;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bomb", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bomb
    {
      // base, bomb, joker and total are decoded independently; no relation among them is computed
      // or checked in this class.
      get { return _bomb ?? default(int); }
      set { _bomb = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool bombSpecified
    {
      get { return _bomb != null; }
      set { if (value == (_bomb == null)) _bomb = value ? this.bomb : (int?)null; }
    }
    private bool ShouldSerializebomb() { return bombSpecified; }
    private void Resetbomb() { bombSpecified = false; }
    
    private int? _joker;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"joker", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int joker
    {
      get { return _joker ?? default(int); }
      set { _joker = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool jokerSpecified
    {
      get { return _joker != null; }
      set { if (value == (_joker == null)) _joker = value ? this.joker : (int?)null; }
    }
    private bool ShouldSerializejoker() { return jokerSpecified; }
    private void Resetjoker() { jokerSpecified = false; }
    
    private int? _total;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total
    {
      get { return _total ?? default(int); }
      set { _total = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalSpecified
    {
      get { return _total != null; }
      set { if (value == (_total == null)) _total = value ? this.total : (int?)null; }
    }
    private bool ShouldSerializetotal() { return totalSpecified; }
    private void Resettotal() { totalSpecified = false; }
    
    private int? _win;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int win
    {
      // win is a plain int, so values other than 0 and 1 decode without error.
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
    
    /// <summary>
    /// Unknown tags beyond 1 to 8 land here when decoding and are written back on encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore CS1591, CS0612, NUnit2012, NUnit2005
