/*
 * Defines a protobuf-net message carrying an optional integer result code and a list of
 * PlayerBetCard entries; serializers read and write it through the attributes, and the optional
 * field is left off the wire while unset.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Game
{
    [Serializable, ProtoContract(Name=@"HPGameLastRes")]
    public class HPGameLastRes : IExtensible
    {
        public HPGameLastRes() {}
        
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
          // Acts only when the request flips the current state: turning it on while unset stores
          // 0, and turning it off discards the stored value.
          set { if (value == (_result == null)) _result = value ? this.result : (int?) null; }
        }
        private bool ShouldSerializeresult() { return resultSpecified; }
        private void Resetresult() { resultSpecified = false; }
        
        private readonly List<PlayerBetCard> _cards = new List<PlayerBetCard>();
        /// <summary>
        /// Tag 3 follows tag 1 here; the tag numbers, not the member names, identify the fields on
        /// the wire.
        /// </summary>
        [ProtoMember(3, Name=@"cards", DataFormat = DataFormat.Default)]
        public List<PlayerBetCard> cards
        {
            get { return _cards; }
        }
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
