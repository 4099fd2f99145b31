/*
 * Defines protobuf-net message contracts in the Player namespace, each class a plain data holder
 * that the ProtoBuf serializer reads and writes by the tag numbers in its ProtoMember attributes.
 * Optional scalar fields sit in nullable or reference backing fields, so "unset" is kept apart
 * from a zero or empty value. A Specified property plus private ShouldSerialize and Reset methods
 * expose that presence, and the serializer writes only fields that are set. Repeated fields are
 * read-only lists that deserialization fills in place. Every class also keeps an extension object
 * for fields its contract does not declare.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Player
{
    /// <summary>
    /// Holds an int at tag 1 and a nested PlayerInfo message at tag 2; both may be absent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"HPPlayerRes")]
    public class HPPlayerRes : IExtensible
    {
        /// <summary>
        /// Null means the field was never set or was not on the wire, while zero is a real sent
        /// value.
        /// </summary>
        private int? _type;
        [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            // Unset reads as 0, so a caller that must tell 0 from missing checks typeSpecified
            // instead.
            get { return _type ?? default(int); }
            set { _type = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool typeSpecified
        {
            get { return _type != null; }
            // Changes the field only when the requested state differs from the current one:
            // setting true while null stores the current getter value, 0; setting false while set
            // stores null; setting true on a field holding 7 leaves 7.
            set { if (value == (_type == null)) _type = value ? this.type : (int?)null; }
        }
        /// <summary>
        /// protobuf-net finds ShouldSerialize and Reset methods by the member-name pattern even
        /// when they are private, so renaming the property without renaming these breaks the
        /// presence check.
        /// </summary>
        private bool ShouldSerializetype() { return typeSpecified; }
        /// <summary>
        /// Clears the field back to null through the Specified setter.
        /// </summary>
        private void Resettype() { typeSpecified = false; }
        
        /// <summary>
        /// A reference field needs no Specified pair: null already means absent, and
        /// DefaultValue(null) marks null as the value to skip when writing.
        /// </summary>
        private PlayerInfo _player = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerInfo player
        {
            get { return _player; }
            set { _player = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Lazily creates the extension holder when createIfMissing is true; protobuf-net keeps
        /// fields with unknown tags there, so they survive a read and rewrite.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [Serializable, ProtoContract(Name=@"HPPlayerKickoutRes")]
    public class HPPlayerKickoutRes : IExtensible
    {
        /// <summary>
        /// Same nullable presence scheme as _type, with tag 1 of this separate message.
        /// </summary>
        private int? _reason;
        [ProtoMember(1, IsRequired = false, Name=@"reason", DataFormat = DataFormat.TwosComplement)]
        public int reason
        {
            get { return _reason ?? default(int); }
            set { _reason = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool reasonSpecified
        {
            get { return _reason != null; }
            // Setting reasonSpecified to true on an unset field stores 0, not a value from
            // elsewhere.
            set { if (value == (_reason == null)) _reason = value ? this.reason : (int?)null; }
        }
        private bool ShouldSerializereason() { return reasonSpecified; }
        private void Resetreason() { reasonSpecified = false; }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [Serializable, ProtoContract(Name=@"HPPlayerAddress")]
    public class HPPlayerAddress : IExtensible
    {
        /// <summary>
        /// A null string marks the field as absent; an empty string is still a present value and is
        /// written.
        /// </summary>
        private string _address;
        [ProtoMember(1, IsRequired = false, Name=@"address", DataFormat = DataFormat.Default)]
        public string address
        {
            // Unset reads as string.Empty, so an empty address and a missing one look alike here;
            // addressSpecified tells them apart.
            get { return _address ?? string.Empty; }
            set { _address = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool addressSpecified
        {
            get { return _address != null; }
            // Setting true while null stores string.Empty through the getter; setting false drops
            // any stored text.
            set { if (value == (_address == null)) _address = value ? this.address : (string)null; }
        }
        private bool ShouldSerializeaddress() { return addressSpecified; }
        private void Resetaddress() { addressSpecified = false; }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [Serializable, ProtoContract(Name=@"HPPlayerAddressRes")]
    public class HPPlayerAddressRes : IExtensible
    {
        /// <summary>
        /// Int at tag 1; absent on the wire reads as 0.
        /// </summary>
        private int? _result;
        [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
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
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [Serializable, ProtoContract(Name=@"HPPlayerRecord")]
    public class HPPlayerRecord : IExtensible
    {
        /// <summary>
        /// Int at tag 1 of this message; tag numbers are scoped per message, so this does not clash
        /// with other tag-1 fields.
        /// </summary>
        private int? _page;
        [ProtoMember(1, IsRequired = false, Name=@"page", DataFormat = DataFormat.TwosComplement)]
        public int page
        {
            get { return _page ?? default(int); }
            set { _page = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool pageSpecified
        {
            get { return _page != null; }
            set { if (value == (_page == null)) _page = value ? this.page : (int?)null; }
        }
        private bool ShouldSerializepage() { return pageSpecified; }
        private void Resetpage() { pageSpecified = false; }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [Serializable, ProtoContract(Name=@"HPPlayerRecordRes")]
    public class HPPlayerRecordRes : IExtensible
    {
        /// <summary>
        /// First of three fields; total and page are optional ints, and records repeats.
        /// </summary>
        private int? _total;
        [ProtoMember(1, IsRequired = false, Name=@"total", DataFormat = DataFormat.TwosComplement)]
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
        /// Here page uses tag 2, not the tag 1 it has in HPPlayerRecord, so these two messages
        /// cannot be swapped on the wire.
        /// </summary>
        private int? _page;
        [ProtoMember(2, IsRequired = false, Name=@"page", DataFormat = DataFormat.TwosComplement)]
        public int page
        {
            get { return _page ?? default(int); }
            set { _page = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool pageSpecified
        {
            get { return _page != null; }
            set { if (value == (_page == null)) _page = value ? this.page : (int?)null; }
        }
        private bool ShouldSerializepage() { return pageSpecified; }
        private void Resetpage() { pageSpecified = false; }
        
        /// <summary>
        /// The list is created once and has no setter; deserialization appends to it in place, and
        /// an empty list writes nothing to the stream.
        /// </summary>
        private readonly List<PlayerRecord> _records = new List<PlayerRecord>();
        /// <summary>
        /// Repeated fields carry no IsRequired flag, because the list is never null and zero items
        /// is a valid state.
        /// </summary>
        [ProtoMember(3, Name=@"records", DataFormat = DataFormat.Default)]
        public List<PlayerRecord> records
        {
            get { return _records; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [Serializable, ProtoContract(Name=@"HPPlayerVideo")]
    public class HPPlayerVideo : IExtensible
    {
        /// <summary>
        /// Int at tag 1; unset reads as 0 and roomIdSpecified reports presence.
        /// </summary>
        private int? _roomId;
        [ProtoMember(1, IsRequired = false, Name=@"roomId", DataFormat = DataFormat.TwosComplement)]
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
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [Serializable, ProtoContract(Name=@"HPPlayerVideoRes")]
    public class HPPlayerVideoRes : IExtensible
    {
        /// <summary>
        /// Same read-only repeated pattern: callers add to videos and never replace the list, and
        /// reading the same instance twice appends to what it already holds.
        /// </summary>
        private readonly List<PlayerVideo> _videos = new List<PlayerVideo>();
        [ProtoMember(1, Name=@"videos", DataFormat = DataFormat.Default)]
        public List<PlayerVideo> videos
        {
            get { return _videos; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [Serializable, ProtoContract(Name=@"HPPlayerOwnRoomRes")]
    public class HPPlayerOwnRoomRes : IExtensible
    {
        /// <summary>
        /// Repeated OwnRoomInfo entries at tag 1, filled in place like the other lists.
        /// </summary>
        private readonly List<OwnRoomInfo> _infos = new List<OwnRoomInfo>();
        [ProtoMember(1, Name=@"infos", DataFormat = DataFormat.Default)]
        public List<OwnRoomInfo> infos
        {
            get { return _infos; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [Serializable, ProtoContract(Name=@"HPPlayerModeRes")]
    public class HPPlayerModeRes : IExtensible
    {
        /// <summary>
        /// Int at tag 1 with the nullable presence scheme; 0 is both a valid sent value and the
        /// value read when unset.
        /// </summary>
        private int? _mode;
        [ProtoMember(1, IsRequired = false, Name=@"mode", DataFormat = DataFormat.TwosComplement)]
        public int mode
        {
            get { return _mode ?? default(int); }
            set { _mode = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool modeSpecified
        {
            get { return _mode != null; }
            // Same toggle rule as the other Specified setters: only a change between set and unset
            // alters _mode.
            set { if (value == (_mode == null)) _mode = value ? this.mode : (int?)null; }
        }
        private bool ShouldSerializemode() { return modeSpecified; }
        private void Resetmode() { modeSpecified = false; }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
