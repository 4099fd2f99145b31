/*
 * Defines a protobuf-net message whose only field is a repeated list of PlayerScore entries under
 * tag 1; the list is never replaced, so it starts empty and is filled in place.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace Game
{
    [Serializable, ProtoContract(Name=@"HPGameScoreRes")]
    public class HPGameScoreRes : IExtensible
    {
        public HPGameScoreRes() {}
        
        private readonly List<PlayerScore> _players = new List<PlayerScore>();
        [ProtoMember(1, Name=@"players", DataFormat = DataFormat.Default)]
        public List<PlayerScore> players
        {
            get { return _players; }
        }
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
