/*
 * Defines a protobuf-net message describing one player's result: string fields uid, name and icon,
 * then integer fields winLevel, baseScore, bombScore, punishScore and totalScore under tags 1 to
 * 8. Each field is held as null until assigned, and its public getter substitutes an empty string
 * or 0. The matching Specified property reports whether a value was set, and ShouldSerialize and
 * Reset let serializers skip or clear unset fields. Unrecognized fields read from the wire are
 * kept in the extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Game
{
    [Serializable, ProtoContract(Name=@"PlayerResultInfo")]
    public class PlayerResultInfo : IExtensible
    {
        public PlayerResultInfo() {}
        
        private string _uid;
        [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.Default)]
        public string uid
        {
            // An unset uid reads as an empty string; assigning null through the setter returns the
            // field to unset.
            get { return _uid ?? string.Empty; }
            set { _uid = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool uidSpecified
        {
          get { return _uid != null; }
          // Example: with uid unset, setting uidSpecified to true stores an empty string and the
          // field is written; setting it to false while set drops the value.
          set { if (value == (_uid == null)) _uid = value ? this.uid : (string) null; }
        }
        private bool ShouldSerializeuid() { return uidSpecified; }
        private void Resetuid() { uidSpecified = false; }
        
        /// <summary>
        /// Name and icon follow the same pattern; each one is omitted from the output until
        /// assigned, even if other fields are set.
        /// </summary>
        private string _name;
        [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name ?? string.Empty; }
            set { _name = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool nameSpecified
        {
          get { return _name != null; }
          set { if (value == (_name == null)) _name = value ? this.name : (string) null; }
        }
        private bool ShouldSerializename() { return nameSpecified; }
        private void Resetname() { nameSpecified = false; }
        
        private string _icon;
        [ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = DataFormat.Default)]
        public string icon
        {
            get { return _icon ?? string.Empty; }
            set { _icon = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool iconSpecified
        {
          get { return _icon != null; }
          set { if (value == (_icon == null)) _icon = value ? this.icon : (string) null; }
        }
        private bool ShouldSerializeicon() { return iconSpecified; }
        private void Reseticon() { iconSpecified = false; }
        
        private int? _winLevel;
        /// <summary>
        /// Integers use varint encoding, so each negative score takes ten bytes.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name=@"winLevel", DataFormat = DataFormat.TwosComplement)]
        public int winLevel
        {
            // Returns 0 when unset; winLevelSpecified distinguishes a real 0 from a missing field.
            get { return _winLevel ?? default(int); }
            set { _winLevel = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool winLevelSpecified
        {
          get { return _winLevel != null; }
          set { if (value == (_winLevel == null)) _winLevel = value ? this.winLevel : (int?) null; }
        }
        private bool ShouldSerializewinLevel() { return winLevelSpecified; }
        private void ResetwinLevel() { winLevelSpecified = false; }
        
        private int? _baseScore;
        [ProtoMember(5, IsRequired = false, Name=@"baseScore", DataFormat = DataFormat.TwosComplement)]
        public int baseScore
        {
            get { return _baseScore ?? default(int); }
            set { _baseScore = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool baseScoreSpecified
        {
          get { return _baseScore != null; }
          set { if (value == (_baseScore == null)) _baseScore = value ? this.baseScore : (int?) null; }
        }
        private bool ShouldSerializebaseScore() { return baseScoreSpecified; }
        private void ResetbaseScore() { baseScoreSpecified = false; }
        
        private int? _bombScore;
        [ProtoMember(6, IsRequired = false, Name=@"bombScore", DataFormat = DataFormat.TwosComplement)]
        public int bombScore
        {
            get { return _bombScore ?? default(int); }
            set { _bombScore = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool bombScoreSpecified
        {
          get { return _bombScore != null; }
          set { if (value == (_bombScore == null)) _bombScore = value ? this.bombScore : (int?) null; }
        }
        private bool ShouldSerializebombScore() { return bombScoreSpecified; }
        private void ResetbombScore() { bombScoreSpecified = false; }
        
        private int? _punishScore;
        [ProtoMember(7, IsRequired = false, Name=@"punishScore", DataFormat = DataFormat.TwosComplement)]
        public int punishScore
        {
            get { return _punishScore ?? default(int); }
            set { _punishScore = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool punishScoreSpecified
        {
          get { return _punishScore != null; }
          set { if (value == (_punishScore == null)) _punishScore = value ? this.punishScore : (int?) null; }
        }
        private bool ShouldSerializepunishScore() { return punishScoreSpecified; }
        private void ResetpunishScore() { punishScoreSpecified = false; }
        
        /// <summary>
        /// totalScore is stored as its own field; nothing here computes it from baseScore,
        /// bombScore or punishScore, so whoever fills the message must set it.
        /// </summary>
        private int? _totalScore;
        [ProtoMember(8, IsRequired = false, Name=@"totalScore", DataFormat = DataFormat.TwosComplement)]
        public int totalScore
        {
            get { return _totalScore ?? default(int); }
            set { _totalScore = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool totalScoreSpecified
        {
          get { return _totalScore != null; }
          // Turning this on with no value stores 0, so a cleared total can be re-enabled only as
          // 0, not as its earlier value.
          set { if (value == (_totalScore == null)) _totalScore = value ? this.totalScore : (int?) null; }
        }
        private bool ShouldSerializetotalScore() { return totalScoreSpecified; }
        /// <summary>
        /// Reset clears through the Specified setter, so afterwards totalScore reads 0 and is left
        /// out when serializing.
        /// </summary>
        private void ResettotalScore() { totalScoreSpecified = false; }
        private IExtension extensionObject;
        /// <summary>
        /// Creates the extension store on first request when createIfMissing is true; otherwise it
        /// may return null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
