/*
 * Carries one optional string uid through protobuf-net. Whether _uid is null decides presence, and
 * uidSpecified, ShouldSerializeuid and Resetuid all derive from that. Tags this class does not
 * know are kept in extensionObject.
 */
namespace Player
{
    /// <summary>
    /// Praise a player (2012).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPPlayerPraise")]
    public class HPPlayerPraise : global::ProtoBuf.IExtensible
    {
        public HPPlayerPraise() {}
        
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
            // Only a flip changes state. True on an absent uid stores the getter's empty string
            // and marks it present; false on a present uid nulls it; repeated calls do nothing.
            set { if (value == (_uid == null)) _uid = value ? this.uid : (string)null; }
        }
        private bool ShouldSerializeuid() { return uidSpecified; }
        private void Resetuid() { uidSpecified = false; }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
