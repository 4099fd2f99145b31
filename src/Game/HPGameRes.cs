/*
 * Defines a protobuf-net message that groups an optional result code with three repeated lists
 * (GamePlayerInfo entries, uid strings and PunishJokerCard entries) plus an optional nested
 * HPGameOverRes. The lists are created once per instance and exposed only for reading, so callers
 * and the deserializer fill them in place instead of replacing them.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Game
{
    [Serializable, ProtoContract(Name=@"HPGameRes")]
    public class HPGameRes : IExtensible
    {
        public HPGameRes() {}
        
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
          set { if (value == (_result == null)) _result = value ? this.result : (int?) null; }
        }
        private bool ShouldSerializeresult() { return resultSpecified; }
        private void Resetresult() { resultSpecified = false; }
        
        /// <summary>
        /// The list reference is read-only, so callers clear it or add to it rather than assign a
        /// new one; incoming repeated items are appended to whatever the list already holds.
        /// </summary>
        private readonly List<GamePlayerInfo> _players = new List<GamePlayerInfo>();
        [ProtoMember(2, Name=@"players", DataFormat = DataFormat.Default)]
        public List<GamePlayerInfo> players
        {
            get { return _players; }
        }
    
        private readonly List<string> _uids = new List<string>();
        [ProtoMember(3, Name=@"uids", DataFormat = DataFormat.Default)]
        public List<string> uids
        {
            get { return _uids; }
        }
        
        private readonly List<PunishJokerCard> _joker = new List<PunishJokerCard>();
        [ProtoMember(4, Name=@"joker", DataFormat = DataFormat.Default)]
        public List<PunishJokerCard> joker
        {
            get { return _joker; }
        }
  
        /// <summary>
        /// Null means the nested message is absent, and it is then left out when serializing; a
        /// non-null value is written as a whole sub-message under tag 5.
        /// </summary>
        private HPGameOverRes _over;
        [ProtoMember(5, IsRequired = false, Name=@"over", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public HPGameOverRes over
        {
            get { return _over; }
            set { _over = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
