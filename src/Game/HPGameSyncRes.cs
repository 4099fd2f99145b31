/*
 * Defines a protobuf-net message holding one optional nested PlayerBetCard under tag 2; there is
 * no tag 1 member, so a tag 1 field read from the wire ends up in the extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Game
{
    [Serializable, ProtoContract(Name=@"HPGameSyncRes")]
    public class HPGameSyncRes : IExtensible
    {
        public HPGameSyncRes() {}
        
        private PlayerBetCard _card;
        [ProtoMember(2, IsRequired = false, Name=@"card", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public PlayerBetCard card
        {
            get { return _card; }
            set { _card = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
