/*
 * Defines a protobuf-net message with a single optional integer result under tag 1 and an
 * extension object for fields this type does not declare.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Game
{
    [Serializable, ProtoContract(Name=@"HPGameSendRes")]
    public class HPGameSendRes : IExtensible
    {
        public HPGameSendRes() {}
        
        private int? _result;
        [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result ?? default(int); }
            set { _result = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool resultSpecified
        {
          get { return _result != null; }
          // Setting false clears the stored code, so ShouldSerializeresult returns false and the
          // field is omitted; setting true on an unset field stores 0.
          set { if (value == (_result == null)) _result = value ? this.result : (int?) null; }
        }
        private bool ShouldSerializeresult() { return resultSpecified; }
        private void Resetresult() { resultSpecified = false; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
