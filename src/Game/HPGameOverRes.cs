/*
 * Holds the result of a finished game as a protobuf-net message: five optional scalar fields, two
 * repeated lists and an extension slot. Each optional scalar is backed by a nullable field, so
 * "never set" is kept apart from "set to zero or empty". The public getter falls back to a
 * default, the matching Specified flag reports presence, and the private ShouldSerialize/Reset
 * pair lets the serializer skip absent fields. The lists have no setters, so deserialization adds
 * items to the existing instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace Game
{
  [Serializable, ProtoContract(Name=@"HPGameOverRes")]
  public class HPGameOverRes : ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null means field 1 is absent. TwosComplement writes it as a plain varint, so a negative
    /// value takes ten bytes on the wire.
    /// </summary>
    private int? _roomNo;
    [ProtoMember(1, IsRequired = false, Name=@"roomNo", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int roomNo
    {
      // An unset field reads as 0, the same as an explicit 0, so callers must check
      // roomNoSpecified to tell them apart.
      get { return _roomNo ?? default(int); }
      set { _roomNo = value; }
    }
    /// <summary>
    /// Keeps the presence flag out of XML serialization and property grids, leaving only the value
    /// property visible there.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [Browsable(false)]
    public bool roomNoSpecified
    {
      get { return _roomNo != null; }
      // This changes state only when asked for the opposite of the current state. With _roomNo
      // null, setting true gives true == true, so it stores roomNo, which is 0. Setting true on a
      // present field leaves it unchanged, and setting false clears it to null.
      set { if (value == (_roomNo == null)) _roomNo = value ? roomNo : (int?)null; }
    }
    /// <summary>
    /// protobuf-net finds ShouldSerialize{name} and Reset{name} by naming convention, so renaming
    /// the property silently disconnects these.
    /// </summary>
    private bool ShouldSerializeroomNo() { return roomNoSpecified; }
    private void ResetroomNo() { roomNoSpecified = false; }

    private int? _currRound;
    [ProtoMember(2, IsRequired = false, Name=@"currRound", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int currRound
    {
      get { return _currRound ?? default(int); }
      set { _currRound = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [Browsable(false)]
    public bool currRoundSpecified
    {
      get { return _currRound != null; }
      set { if (value == (_currRound == null)) _currRound = value ? currRound : (int?)null; }
    }
    private bool ShouldSerializecurrRound() { return currRoundSpecified; }
    private void ResetcurrRound() { currRoundSpecified = false; }

    private int? _totalRound;
    [ProtoMember(3, IsRequired = false, Name=@"totalRound", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int totalRound
    {
      get { return _totalRound ?? default(int); }
      set { _totalRound = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [Browsable(false)]
    public bool totalRoundSpecified
    {
      get { return _totalRound != null; }
      set { if (value == (_totalRound == null)) _totalRound = value ? totalRound : (int?)null; }
    }
    private bool ShouldSerializetotalRound() { return totalRoundSpecified; }
    private void ResettotalRound() { totalRoundSpecified = false; }

    private string _date;
    [ProtoMember(4, IsRequired = false, Name=@"date", DataFormat = ProtoBuf.DataFormat.Default)]
    public string date
    {
      // A missing string reads as "", so only dateSpecified shows whether field 4 was actually
      // received.
      get { return _date ?? ""; }
      set { _date = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [Browsable(false)]
    public bool dateSpecified
    {
      get { return _date != null; }
      // Setting true on an absent date stores "" through the getter, which makes an empty string
      // present.
      set { if (value == (_date == null)) _date = value ? date : null; }
    }
    private bool ShouldSerializedate() { return dateSpecified; }
    private void Resetdate() { dateSpecified = false; }

    private int? _type;
    [ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type ?? default(int); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [Browsable(false)]
    public bool typeSpecified
    {
      get { return _type != null; }
      set { if (value == (_type == null)) _type = value ? type : (int?)null; }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    /// <summary>
    /// Being readonly keeps this list from ever being null; decoded field 6 entries are appended to
    /// it, so reusing an instance accumulates items.
    /// </summary>
    private readonly List<PlayerResultInfo> _players = new List<PlayerResultInfo>();
    [ProtoMember(6, Name=@"players", DataFormat = ProtoBuf.DataFormat.Default)]
    public List<PlayerResultInfo> players
    {
      get { return _players; }
    }

    private readonly List<PlayerBetCard> _cards = new List<PlayerBetCard>();
    [ProtoMember(7, Name=@"cards", DataFormat = ProtoBuf.DataFormat.Default)]
    public List<PlayerBetCard> cards
    {
      get { return _cards; }
    }

    private int? _isForceExit;
    [ProtoMember(8, IsRequired = false, Name=@"isForceExit", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public int isForceExit
    {
      get { return _isForceExit ?? default(int); }
      set { _isForceExit = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [Browsable(false)]
    public bool isForceExitSpecified
    {
      get { return _isForceExit != null; }
      set { if (value == (_isForceExit == null)) _isForceExit = value ? isForceExit : (int?)null; }
    }
    private bool ShouldSerializeisForceExit() { return isForceExitSpecified; }
    private void ResetisForceExit() { isForceExitSpecified = false; }

    /// <summary>
    /// Holds fields not mapped above that were read during deserialization, so they can be written
    /// back out. GetExtensionObject creates it only when createIfMissing is true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
