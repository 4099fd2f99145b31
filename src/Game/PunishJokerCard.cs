/*
 * Protobuf-net contract linking a player uid (field 1) to a list of jokers (field 2). The uid is
 * nullable underneath, so uidSpecified tells absent from empty. The card list is created with the
 * object and filled in place when a message is read.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Game
{
    /// <summary>
    /// Jokers shown beside a player's seat (at most two are drawn).
    /// </summary>
    [Serializable, ProtoContract(Name=@"PunishJokerCard")]
    public class PunishJokerCard : IExtensible
    {
        public PunishJokerCard() {}
        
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
            // Setting true while absent stores the empty string, and setting false clears it back
            // to null.
            set { if (value == (_uid == null)) _uid = value ? this.uid : (string)null; }
        }
        private bool ShouldSerializeuid() { return uidSpecified; }
        private void Resetuid() { uidSpecified = false; }
        
        /// <summary>
        /// The list is never null and is not capped here; its length is whatever the message
        /// carried.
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
