/*
 * Declares protobuf-net message contracts: a key exchange carrying one byte array, a heartbeat
 * with a byte payload and an integer timestamp, and an error message with two integer codes, a
 * text message and an integer flag. Each field sits in a nullable backing value, so a field that
 * was never set differs from one set to its default. A Specified property and a ShouldSerialize
 * method built on that null test decide whether the field is written. Every class also keeps an
 * extension object, so fields with unknown tags survive a deserialize and serialize round trip.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
 
/// <summary>
///HP协议握手通讯约定
/// </summary>
namespace SysProtocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "HPKeyExchange")]
    public class HPKeyExchange : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null means the key was never set, and keySpecified then reports false.
        /// </summary>
        private byte[] _key;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] key
        {
            get { return _key; }
            set { _key = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool keySpecified
        {
            get { return _key != null; }
            // Acts only when the requested state differs from the current one; passing false
            // clears the field to null.
            set { if (value == (_key == null)) _key = value ? this.key : (byte[])null; }
        }
        /// <summary>
        /// This ShouldSerialize/Reset pair follows the per-member naming pattern protobuf-net looks
        /// up to decide whether to write the field and how to clear it.
        /// </summary>
        private bool ShouldSerializekey() { return keySpecified; }
        private void Resetkey() { keySpecified = false; }

        /// <summary>
        /// Created only when requested with createIfMissing; it holds fields with unrecognised tags
        /// so they are written back on reserialization.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "HPHeartBeat")]
    public class HPHeartBeat : global::ProtoBuf.IExtensible
    {
        private byte[] _data;
        /// <summary>
        /// Nullable so an absent timestamp differs from one explicitly set to zero, although the
        /// public getter reports 0 in both cases.
        /// </summary>
        private int? _timeStamp;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] data
        {
            get { return _data; }
            set { _data = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool dataSpecified
        {
            get { return _data != null; }
            set { if (value == (_data == null)) _data = value ? this.data : (byte[])null; }
        }
        private bool ShouldSerializedata() { return dataSpecified; }
        private void Resetdata() { dataSpecified = false; }
        
        /// <summary>
        /// TwosComplement writes the int as a plain varint, so each negative value takes ten bytes
        /// on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"timeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int timeStamp
        {
            get { return _timeStamp??default(int); }
            set { _timeStamp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool timeStampSpecified
        {
            get { return _timeStamp != null; }
            // Setting true on an unset timestamp stores 0, making the field present with its
            // default value; setting false clears it back to null.
            set { if (value == (_timeStamp == null)) _timeStamp = value ? this.timeStamp : (int?)null; }
        }
        private bool ShouldSerializetimeStamp() { return timeStampSpecified; }
        private void ResettimeStamp() { timeStampSpecified = false; }
        
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "HPErrorCode")]
    public class HPErrorCode : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All four fields start as null, so a freshly built error message serializes with no
        /// fields at all until values are assigned.
        /// </summary>
        private int? _hpCode;
        private int? _errCode;
        private string _errMsg;
        private int? _errFlag;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"hpCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hpCode
        {
            get { return _hpCode??default(int); }
            set { _hpCode = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool hpCodeSpecified
        {
            get { return _hpCode != null; }
            // Follows the same toggle rule as the other integer flags: true on an unset code
            // stores 0, and false clears it.
            set { if (value == (_hpCode == null)) _hpCode = value ? this.hpCode : (int?)null; }
        }
        private bool ShouldSerializehpCode() { return hpCodeSpecified; }
        private void ResethpCode() { hpCodeSpecified = false; }
        
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"errCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int errCode
        {
            get { return _errCode??default(int); }
            set { _errCode = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool errCodeSpecified
        {
            get { return _errCode != null; }
            set { if (value == (_errCode == null)) _errCode = value ? this.errCode : (int?)null; }
        }
        private bool ShouldSerializeerrCode() { return errCodeSpecified; }
        private void ReseterrCode() { errCodeSpecified = false; }
        
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"errMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string errMsg
        {
            // Reads as an empty string when unset, so callers need errMsgSpecified to tell an
            // unset message from an empty one.
            get { return _errMsg ?? ""; }
            set { _errMsg = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool errMsgSpecified
        {
            get { return _errMsg != null; }
            // Turning this on while unset stores the empty string from the getter, so the message
            // is then written as a present but empty field.
            set { if (value == (_errMsg == null)) _errMsg = value ? this.errMsg : null; }
        }
        private bool ShouldSerializeerrMsg() { return errMsgSpecified; }
        private void ReseterrMsg() { errMsgSpecified = false; }
        
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"errFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int errFlag
        {
            // An unset flag reads as 0 here, the same value as a flag explicitly set to zero; only
            // errFlagSpecified tells them apart.
            get { return _errFlag??default(int); }
            set { _errFlag = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool errFlagSpecified
        {
            get { return _errFlag != null; }
            set { if (value == (_errFlag == null)) _errFlag = value ? this.errFlag : (int?)null; }
        }
        private bool ShouldSerializeerrFlag() { return errFlagSpecified; }
        private void ReseterrFlag() { errFlagSpecified = false; }
        
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
