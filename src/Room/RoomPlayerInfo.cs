/*
 * Defines the protobuf-net contract for one player's entry in a room: text fields (uid, icon,
 * name, ip, address) and integer fields (sex, status, position, score, praise, round, total) under
 * tags 1 to 12. Every field is optional and held in a nullable backing field, so presence is
 * tracked apart from value. Getters return an empty string or 0 when a field is unset, the
 * Specified properties report or toggle presence, and the ShouldSerialize methods let protobuf-net
 * omit unset fields. Undeclared fields read from the wire are kept in an extension object and
 * written back on serialization.
 */
#pragma warning disable CS1591, CS0612, NUnit2012, NUnit2005
namespace Room
{
  /// <summary>
  /// A new instance has all twelve fields unset and serializes to an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoomPlayerInfo")]
  public class RoomPlayerInfo : global::ProtoBuf.IExtensible
  {
    public RoomPlayerInfo() {}
    
    /// <summary>
    /// Null marks uid absent. An assigned empty string counts as present and is still written,
    /// unlike the empty string the getter reports for null.
    /// </summary>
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
      // Changes state only when asked for the opposite of the current one: true on a null uid
      // stores string.Empty, and false on a set uid discards it. Asking for the current state does
      // nothing.
      set { if (value == (_uid == null)) _uid = value ? this.uid : (string)null; }
    }
    /// <summary>
    /// protobuf-net finds this pair by name; returning false here is what keeps an unset uid off
    /// the wire.
    /// </summary>
    private bool ShouldSerializeuid() { return uidSpecified; }
    private void Resetuid() { uidSpecified = false; }

    private string _icon;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

    private string _name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

    /// <summary>
    /// An unset sex reads as 0, so it looks the same as an explicit 0 unless sexSpecified is
    /// checked.
    /// </summary>
    private int? _sex;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sex
    {
      get { return _sex ?? default(int); }
      set { _sex = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool sexSpecified
    {
      get { return _sex != null; }
      // Example: with _sex null, sexSpecified = true leaves _sex at 0. With _sex 2, sexSpecified =
      // true keeps 2, and sexSpecified = false then makes it null again.
      set { if (value == (_sex == null)) _sex = value ? this.sex : (int?)null; }
    }
    private bool ShouldSerializesex() { return sexSpecified; }
    private void Resetsex() { sexSpecified = false; }

    private string _ip;
    /// <summary>
    /// ip and address are free text: the contract checks no format, and null versus set is the only
    /// state it tracks.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ip
    {
      get { return _ip ?? string.Empty; }
      set { _ip = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ipSpecified
    {
      get { return _ip != null; }
      set { if (value == (_ip == null)) _ip = value ? this.ip : (string)null; }
    }
    private bool ShouldSerializeip() { return ipSpecified; }
    private void Resetip() { ipSpecified = false; }

    private string _address;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"address", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string address
    {
      get { return _address ?? string.Empty; }
      set { _address = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool addressSpecified
    {
      get { return _address != null; }
      set { if (value == (_address == null)) _address = value ? this.address : (string)null; }
    }
    private bool ShouldSerializeaddress() { return addressSpecified; }
    private void Resetaddress() { addressSpecified = false; }

    private int? _status;
    /// <summary>
    /// With TwosComplement encoding, values 0 to 127 take one byte as a varint, while a negative
    /// status costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    private int? _position;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int position
    {
      get { return _position ?? default(int); }
      set { _position = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool positionSpecified
    {
      get { return _position != null; }
      set { if (value == (_position == null)) _position = value ? this.position : (int?)null; }
    }
    private bool ShouldSerializeposition() { return positionSpecified; }
    private void Resetposition() { positionSpecified = false; }

    /// <summary>
    /// score is a signed int; a negative score is accepted and, as with status, encoded as a
    /// ten-byte varint.
    /// </summary>
    private int? _score;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      // Toggling scoreSpecified off and back on does not restore the old score: off nulls it, and
      // on then stores 0.
      set { if (value == (_score == null)) _score = value ? this.score : (int?)null; }
    }
    private bool ShouldSerializescore() { return scoreSpecified; }
    private void Resetscore() { scoreSpecified = false; }

    private int? _praise;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"praise", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int praise
    {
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

    private int? _round;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    /// <summary>
    /// No range check or link to score or round is enforced here; the setter stores whatever is
    /// assigned.
    /// </summary>
    private int? _total;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    /// <summary>
    /// Created on demand by GetExtensionObject when createIfMissing is true and then kept in this
    /// field, so later calls return the same store.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore CS1591, CS0612, NUnit2012, NUnit2005
