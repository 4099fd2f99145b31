/*
 * Defines a protobuf-net message that pairs an optional integer type with a list of BetCard
 * entries, serialized together as one unit.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Game
{
    [Serializable, ProtoContract(Name=@"HPGameSend")]
    public class HPGameSend : IExtensible
    {
        public HPGameSend() {}
        
        private int? _type;
        [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            // An unset type reads as 0; typeSpecified and ShouldSerializetype keep it off the wire
            // until a value is assigned, and once assigned it is written even if that value is 0.
            get { return _type ?? default(int); }
            set { _type = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool typeSpecified
        {
          get { return _type != null; }
          set { if (value == (_type == null)) _type = value ? this.type : (int?) null; }
        }
        private bool ShouldSerializetype() { return typeSpecified; }
        private void Resettype() { typeSpecified = false; }
        
        /// <summary>
        /// An empty list writes nothing under tag 2.
        /// </summary>
        private readonly List<BetCard> _cards = new List<BetCard>();
        [ProtoMember(2, Name=@"cards", DataFormat = DataFormat.Default)]
        public List<BetCard> cards
        {
            get { return _cards; }
        }
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
