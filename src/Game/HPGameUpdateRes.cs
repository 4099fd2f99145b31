/*
 * Defines a protobuf-net message with an optional string uid under tag 1 and an optional integer
 * winLevel under tag 2. Fields are written only when assigned, and the extension object keeps
 * unrecognized fields read from the wire.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Game
{
    [Serializable, ProtoContract(Name=@"HPGameUpdateRes")]
    public class HPGameUpdateRes : IExtensible
    {
        public HPGameUpdateRes() {}
        
        private string _uid;
        [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.Default)]
        public string uid
        {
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
        
        private int? _winLevel;
        /// <summary>
        /// TwosComplement encodes the value as a plain varint, so a negative winLevel costs ten
        /// bytes on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"winLevel", DataFormat = DataFormat.TwosComplement)]
        public int winLevel
        {
            get { return _winLevel ?? default(int); }
            set { _winLevel = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool winLevelSpecified
        {
          get { return _winLevel != null; }
          // This is a no-op when the requested state already holds, so turning it on never
          // overwrites an assigned winLevel.
          set { if (value == (_winLevel == null)) _winLevel = value ? this.winLevel : (int?) null; }
        }
        private bool ShouldSerializewinLevel() { return winLevelSpecified; }
        private void ResetwinLevel() { winLevelSpecified = false; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
