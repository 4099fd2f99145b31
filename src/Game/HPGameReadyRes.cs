/*
 * Describes a protobuf-net message with three optional fields: an integer result, a string uid and
 * an integer ready value. Each is kept as null until set, so only assigned fields are written, and
 * the extension object keeps any unrecognized fields read from the wire.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Game
{
    [Serializable, ProtoContract(Name=@"HPGameReadyRes")]
    public class HPGameReadyRes : IExtensible
    {
        public HPGameReadyRes() {}
        
        private int? _result;
        [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            // An unset result reads as 0, so a stored 0 and a missing field look alike here; check
            // resultSpecified to tell them apart.
            get { return _result ?? default(int); }
            set { _result = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool resultSpecified
        {
          get { return _result != null; }
          set { if (value == (_result == null)) _result = value ? this.result : (int?) null; }
        }
        private bool ShouldSerializeresult() { return resultSpecified; }
        private void Resetresult() { resultSpecified = false; }
        
        private string _uid;
        [ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = DataFormat.Default)]
        public string uid
        {
            // Returns an empty string when unset; assigning null through the setter makes the
            // field unset again.
            get { return _uid ?? string.Empty; }
            set { _uid = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool uidSpecified
        {
          get { return _uid != null; }
          // Turning this on while unset stores an empty string, which is then written as a present
          // but empty field.
          set { if (value == (_uid == null)) _uid = value ? this.uid : (string) null; }
        }
        private bool ShouldSerializeuid() { return uidSpecified; }
        private void Resetuid() { uidSpecified = false; }
        
        private int? _ready;
        [ProtoMember(3, IsRequired = false, Name=@"ready", DataFormat = DataFormat.TwosComplement)]
        public int ready
        {
            get { return _ready ?? default(int); }
            set { _ready = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool readySpecified
        {
          get { return _ready != null; }
          set { if (value == (_ready == null)) _ready = value ? this.ready : (int?) null; }
        }
        private bool ShouldSerializeready() { return readySpecified; }
        private void Resetready() { readySpecified = false; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
