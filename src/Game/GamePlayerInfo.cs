/*
 * Protobuf-net contract for one player's state: uid (1), cards (2), cardNum (3), team (4),
 * winLevel (5) and score (6). Each scalar has a nullable backing field, so its Specified flag can
 * tell an absent field from an explicit zero or empty string, and the ShouldSerialize methods
 * write only the fields whose flag is set. Fields from the wire that the contract does not declare
 * are kept in the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Game
{
    /// <summary>
    /// One player's state in a hand; team is a Team value, and GameManager merges later copies by the Specified flags.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GamePlayerInfo")]
    public class GamePlayerInfo : IExtensible
    {
        public GamePlayerInfo() {}
        
        private string _uid;
        [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.Default)]
        public string uid
        {
            // An absent uid reads as an empty string, so comparing uids cannot tell absent from
            // empty without checking uidSpecified.
            get { return _uid ?? string.Empty; }
            set { _uid = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool uidSpecified
        {
            get { return _uid != null; }
            // Setting true on an absent uid stores the empty string, making it present and
            // serialized. Setting false drops it to null. Setting the flag to its current state
            // does nothing.
            set { if (value == (_uid == null)) _uid = value ? this.uid : (string)null; }
        }
        private bool ShouldSerializeuid() { return uidSpecified; }
        private void Resetuid() { uidSpecified = false; }
        
        /// <summary>
        /// The list is get-only and created with the object, so cards is never null, and the
        /// deserializer adds decoded cards into this list. An empty list writes nothing for field
        /// 2, so a copy that left out cards looks the same as one holding none.
        /// </summary>
        private readonly List<BetCard> _cards = new List<BetCard>();
        [ProtoMember(2, Name=@"cards", DataFormat = DataFormat.Default)]
        public List<BetCard> cards
        {
            get { return _cards; }
        }
        
        /// <summary>
        /// cardNum is carried apart from cards, so a count can be present while the cards list
        /// stays empty.
        /// </summary>
        private int? _cardNum;
        [ProtoMember(3, IsRequired = false, Name=@"cardNum", DataFormat = DataFormat.TwosComplement)]
        public int cardNum
        {
            get { return _cardNum ?? default(int); }
            set { _cardNum = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool cardNumSpecified
        {
            get { return _cardNum != null; }
            set { if (value == (_cardNum == null)) _cardNum = value ? this.cardNum : (int?)null; }
        }
        private bool ShouldSerializecardNum() { return cardNumSpecified; }
        private void ResetcardNum() { cardNumSpecified = false; }
        
        private int? _team;
        [ProtoMember(4, IsRequired = false, Name=@"team", DataFormat = DataFormat.TwosComplement)]
        public int team
        {
            get { return _team ?? default(int); }
            set { _team = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool teamSpecified
        {
            get { return _team != null; }
            set { if (value == (_team == null)) _team = value ? this.team : (int?)null; }
        }
        private bool ShouldSerializeteam() { return teamSpecified; }
        private void Resetteam() { teamSpecified = false; }
        
        private int? _winLevel;
        [ProtoMember(5, IsRequired = false, Name=@"winLevel", DataFormat = DataFormat.TwosComplement)]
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
            set { if (value == (_winLevel == null)) _winLevel = value ? this.winLevel : (int?)null; }
        }
        private bool ShouldSerializewinLevel() { return winLevelSpecified; }
        private void ResetwinLevel() { winLevelSpecified = false; }
        
        /// <summary>
        /// A negative score is encoded under TwosComplement as a ten-byte varint. An absent score
        /// reads 0, like a real 0, unless scoreSpecified is checked.
        /// </summary>
        private int? _score;
        [ProtoMember(6, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
        public int score
        {
            get { return _score ?? default(int); }
            set { _score = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool scoreSpecified
        {
            get { return _score != null; }
            set { if (value == (_score == null)) _score = value ? this.score : (int?)null; }
        }
        private bool ShouldSerializescore() { return scoreSpecified; }
        private void Resetscore() { scoreSpecified = false; }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
