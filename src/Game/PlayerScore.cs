/*
 * Protobuf-net contract for one score entry: uid (1), the running score (2) and the points just
 * added (3). Each field has a nullable backing store and a Specified flag. An entry that omits
 * addScore therefore reads 0 there while addScoreSpecified stays false, and the ShouldSerialize
 * methods leave unset fields off the wire.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Game
{
    /// <summary>
    /// Score entry of HPGameScoreRes (4011): the running score and the points just added. Not Player.PlayerScore.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PlayerScore")]
    public class PlayerScore : IExtensible
    {
        public PlayerScore() {}
        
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
        
        private int? _score;
        [ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
        public int score
        {
            // An absent score reads 0, the same as a real score of 0; scoreSpecified tells them
            // apart.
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
        
        /// <summary>
        /// A negative addScore, such as -3, is encoded as a ten-byte varint under TwosComplement,
        /// while 3 takes one byte.
        /// </summary>
        private int? _addScore;
        [ProtoMember(3, IsRequired = false, Name=@"addScore", DataFormat = DataFormat.TwosComplement)]
        public int addScore
        {
            get { return _addScore ?? default(int); }
            set { _addScore = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool addScoreSpecified
        {
            get { return _addScore != null; }
            // Setting true while absent stores 0, so the entry then writes addScore 0. Setting
            // false clears it. Setting the current state changes nothing.
            set { if (value == (_addScore == null)) _addScore = value ? this.addScore : (int?)null; }
        }
        private bool ShouldSerializeaddScore() { return addScoreSpecified; }
        private void ResetaddScore() { addScoreSpecified = false; }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
