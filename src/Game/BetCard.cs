/*
 * Protobuf-net contract for a card with two optional ints, value (field 1) and color (field 2).
 * Each int is kept in a nullable backing field, so an unset field reads as 0 but can still be told
 * apart from an explicit 0 by its Specified flag. The ShouldSerialize methods pass that flag on,
 * so unset fields are left off the wire.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Game
{
    /// <summary>
    /// One card. No Equals override: card views keep cards in dictionaries keyed by reference.
    /// </summary>
    [Serializable, ProtoContract(Name=@"BetCard")]
    public class BetCard : IExtensible
    {
        public BetCard() {}
        
        private int? _value;
        [ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
        public int value
        {
            get { return _value ?? default(int); }
            set { _value = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool valueSpecified
        {
            get { return _value != null; }
            // The setter only acts when the flag changes. Setting true on an unset card stores 0,
            // which is then written. Setting false clears the field to null; for example, value 7
            // then reads back as 0.
            set { if (value == (_value == null)) _value = value ? this.value : (int?)null; }
        }
        private bool ShouldSerializevalue() { return valueSpecified; }
        private void Resetvalue() { valueSpecified = false; }
        
        private int? _color;
        [ProtoMember(2, IsRequired = false, Name=@"color", DataFormat = DataFormat.TwosComplement)]
        public int color
        {
            get { return _color ?? default(int); }
            set { _color = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool colorSpecified
        {
            get { return _color != null; }
            set { if (value == (_color == null)) _color = value ? this.color : (int?)null; }
        }
        private bool ShouldSerializecolor() { return colorSpecified; }
        private void Resetcolor() { colorSpecified = false; }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
