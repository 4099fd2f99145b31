/*
 * One mail entry for protobuf-net: two optional string fields, content as tag 1 and time as tag 2,
 * each with a Specified flag that tells an unset field from one set to the empty string, so only
 * fields that were set are written.
 */
namespace Extra
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailInfo")]
    public class MailInfo : global::ProtoBuf.IExtensible
    {
        public MailInfo() {}
        
        private string _content;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string content
        {
            get { return _content ?? string.Empty; }
            set { _content = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool contentSpecified
        {
            get { return _content != null; }
            // Acts only when the flag would change: setting it true on an unset field stores the
            // empty string the getter gives, and setting it false drops the value back to null.
            set { if (value == (_content == null)) _content = value ? this.content : (string)null; }
        }
        private bool ShouldSerializecontent() { return contentSpecified; }
        private void Resetcontent() { contentSpecified = false; }
        
        private string _time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
            set { if (value == (_time == null)) _time = value ? this.time : (string)null; }
        }
        private bool ShouldSerializetime() { return timeSpecified; }
        private void Resettime() { timeSpecified = false; }
        
        /// <summary>
        /// Holds fields read from the wire that this class does not declare, made only when asked
        /// with createIfMissing.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
