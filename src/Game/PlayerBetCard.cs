/*
 * Protobuf-net contract pairing a player uid (1) and a play type (2) with the cards played (3). An
 * unset uid reads as empty and an unset type as 0, but both report false through their Specified
 * flags. The get-only card list is filled in place when a message is read.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Game
{
    /// <summary>
    /// One player's play: type is a PokerCombo value (Will, -1, for a pass).
    /// </summary>
    [Serializable, ProtoContract(Name=@"PlayerBetCard")]
    public class PlayerBetCard : IExtensible
    {
        public PlayerBetCard() {}
        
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
            set { if (value == (_uid == null)) _uid = value ? this.uid : (string)null; }
        }
        private bool ShouldSerializeuid() { return uidSpecified; }
        private void Resetuid() { uidSpecified = false; }
        
        /// <summary>
        /// A pass (-1) is written under TwosComplement as a ten-byte varint. An unset type reads as
        /// 0, so check typeSpecified before treating 0 as a real combo.
        /// </summary>
        private int? _type;
        [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type ?? default(int); }
            set { _type = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool typeSpecified
        {
            get { return _type != null; }
            // Setting true while unset stores 0, and setting false clears the field to null.
            // Setting the flag to its current state is ignored.
            set { if (value == (_type == null)) _type = value ? this.type : (int?)null; }
        }
        private bool ShouldSerializetype() { return typeSpecified; }
        private void Resettype() { typeSpecified = false; }
        
        /// <summary>
        /// The list is readonly, so callers fill it with Add rather than assigning a new list.
        /// </summary>
        private readonly List<BetCard> _cards = new List<BetCard>();
        [ProtoMember(3, Name=@"cards", DataFormat = DataFormat.Default)]
        public List<BetCard> cards
        {
            get { return _cards; }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
