/*
 * Defines a protobuf-net message with two optional fields, a string uid under tag 1 and an integer
 * ctrl under tag 2. Each is tracked as null until assigned, so only assigned fields are
 * serialized.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Game
{
    [Serializable, ProtoContract(Name=@"HPGameTurnRes")]
    public class HPGameTurnRes : IExtensible
    {
        public HPGameTurnRes() {}
        
        private string _uid;
        [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.Default)]
        public string uid
        {
            // An unset uid reads as an empty string, so callers that must tell a missing uid from
            // an empty one use uidSpecified.
            get { return _uid ?? string.Empty; }
            set { _uid = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool uidSpecified
        {
          get { return _uid != null; }
          set { if (value == (_uid == null)) _uid = value ? this.uid : (string) null; }
        }
        private bool ShouldSerializeuid() { return uidSpecified; }
        private void Resetuid() { uidSpecified = false; }
        
        private int? _ctrl;
        [ProtoMember(2, IsRequired = false, Name=@"ctrl", DataFormat = DataFormat.TwosComplement)]
        public int ctrl
        {
            get { return _ctrl ?? default(int); }
            set { _ctrl = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool ctrlSpecified
        {
          get { return _ctrl != null; }
          // Example: with ctrl unset, setting ctrlSpecified to true stores 0 and ctrl is then
          // written as 0; setting it back to false clears it.
          set { if (value == (_ctrl == null)) _ctrl = value ? this.ctrl : (int?) null; }
        }
        private bool ShouldSerializectrl() { return ctrlSpecified; }
        private void Resetctrl() { ctrlSpecified = false; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
