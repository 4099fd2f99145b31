/*
 * Holds one room row for protobuf-net: four optional ints (roomNo, round, type, status), each
 * backed by an int? whose null means absent, plus a repeated string list. The getters return 0 for
 * an absent field, so a sent 0 and a missing field read the same unless the matching Specified
 * flag is checked. Unknown wire fields stay in extensionObject so a decode and re-encode keeps
 * them.
 */
namespace Player
{
    /// <summary>
    /// One row of the own-rooms list (2007): icons holds the seated players' avatar URLs; status 0 is joinable.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OwnRoomInfo")]
    public class OwnRoomInfo : global::ProtoBuf.IExtensible
    {
        public OwnRoomInfo() {}
        
        private int? _roomNo;
        /// <summary>
        /// Tag 1 identifies the field on the wire. TwosComplement writes a plain varint, so a
        /// negative roomNo such as -1 takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roomNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roomNo
        {
            get { return _roomNo ?? default(int); }
            // Any assignment makes the field present, 0 included, so roomNo = 0 is written while a
            // never-set roomNo is not.
            set { _roomNo = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool roomNoSpecified
        {
            get { return _roomNo != null; }
            // Setting true on an absent field stores the getter's 0 and marks it present. Setting
            // false on a present one drops the value; any other call leaves it alone.
            set { if (value == (_roomNo == null)) _roomNo = value ? this.roomNo : (int?)null; }
        }
        /// <summary>
        /// protobuf-net finds ShouldSerialize and Reset methods by this name pattern, writing tag 1
        /// only while present.
        /// </summary>
        private bool ShouldSerializeroomNo() { return roomNoSpecified; }
        private void ResetroomNo() { roomNoSpecified = false; }
        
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
        
        private int? _type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        
        /// <summary>
        /// The list is readonly and getter-only, so it is never null and callers Add or Clear
        /// instead of replacing it. Decoding appends each string in wire order, and an empty list
        /// writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _icons = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(5, Name=@"icons", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> icons
        {
            get { return _icons; }
        }
        
        /// <summary>
        /// Extensible.GetExtensionObject creates this only when createIfMissing is true; it holds
        /// fields that have no member here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
