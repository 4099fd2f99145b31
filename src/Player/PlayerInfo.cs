/*
 * Defines a protobuf-net message with fourteen optional fields, each identified on the wire by its
 * ProtoMember tag, plus a store for unknown fields. Each field sits in a nullable backing field
 * where null means absent. The public getter hides absence by returning an empty string or zero,
 * and a paired Specified property reports and toggles presence. On serialization protobuf-net
 * consults the private ShouldSerialize methods, which defer to the Specified properties, so only
 * fields that were set are written.
 */
using System;
using ProtoBuf;

namespace Player
{
    /// <summary>
    /// Field identity on the wire comes from the ProtoMember tag numbers below, not from property
    /// names, so renumbering a tag breaks compatibility with data already written, while renaming a
    /// property does not.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerInfo")]
    public class PlayerInfo : IExtensible
    {
        
        /// <summary>
        /// Null in any of these backing fields means the field is absent, which is distinct from an
        /// empty string that was set explicitly.
        /// </summary>
        private string _uid;
        
        private string _icon;
        
        private string _name;
        
        /// <summary>
        /// Numeric fields are nullable for the same reason, so every number starts out absent
        /// rather than zero.
        /// </summary>
        private int? _sex = null;
        
        private int? _card = null;
        
        private string _ip;
        
        private string _address;
        
        private int? _roomNo = null;
        
        private int? _invited = null;
        
        private string _inviteName;

        private int? _mode = null;
        
        private int? _praise = null;
        
        private int? _round = null;

        private int? _total = null;

        /// <summary>
        /// Holds data for tags this class does not declare, so it can be written back out on
        /// re-serialization; it stays null until the library asks for it to be created.
        /// </summary>
        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string uid
        {
            // An absent uid reads as an empty string, so callers cannot tell absent from
            // set-to-empty without checking uidSpecified.
            get { return _uid ?? string.Empty; }
            // Assigning null is allowed and clears the field, the same as setting uidSpecified to
            // false.
            set { _uid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool uidSpecified
        {
            get { return _uid != null; }
            set
            {
                // Acts only when the requested state differs from the current one. Example: with
                // _uid null, setting true stores this.uid, which is the empty string, so the field
                // becomes present but empty. With _uid "abc", setting false nulls it, and setting
                // true leaves "abc" untouched.
                if (value == (_uid == null))
                    _uid = value ? this.uid : (string) null;
            }
        }
        /// <summary>
        /// protobuf-net finds ShouldSerialize and Reset methods by matching the property name, so
        /// these private methods must keep that exact naming or the library stops consulting them.
        /// </summary>
        private bool ShouldSerializeuid() { return uidSpecified; }
        private void Resetuid() { uidSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string icon
        {
            get { return _icon ?? string.Empty; }
            set { _icon = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool iconSpecified
        {
            get { return _icon != null; }
            set
            {
                if (value == (_icon == null))
                    _icon = value ? this.icon : (string) null;
            }
        }
        private bool ShouldSerializeicon() { return iconSpecified; }
        private void Reseticon() { iconSpecified = false; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name ?? string.Empty; }
            set { _name = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nameSpecified
        {
            get { return _name != null; }
            set
            {
                if (value == (_name == null))
                    _name = value ? this.name : (string) null;
            }
        }
        private bool ShouldSerializename() { return nameSpecified; }
        private void Resetname() { nameSpecified = false; }

        /// <summary>
        /// TwosComplement writes the int as a plain varint, so a negative value takes ten bytes on
        /// the wire; switching the format changes how existing data decodes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sex
        {
            // An absent sex reads as 0, the same as an explicit 0; sexSpecified is the only way to
            // tell them apart.
            get { return _sex ?? default(int); }
            set { _sex = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool sexSpecified
        {
            get { return _sex != null; }
            set
            {
                // Same toggle as uidSpecified: turning it on when absent stores this.sex, which is
                // 0, and turning it off discards the value.
                if (value == (_sex == null))
                    _sex = value ? this.sex : (int?) null;
            }
        }
        private bool ShouldSerializesex() { return sexSpecified; }
        private void Resetsex() { sexSpecified = false; }

        /// <summary>
        /// card follows the same pattern as sex, with a zero default on read and a TwosComplement
        /// varint on tag 5.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"card", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int card
        {
            get { return _card ?? default(int); }
            set { _card = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool cardSpecified
        {
            get { return _card != null; }
            set
            {
                if (value == (_card == null))
                    _card = value ? this.card : (int?) null;
            }
        }
        private bool ShouldSerializecard() { return cardSpecified; }
        private void Resetcard() { cardSpecified = false; }

        /// <summary>
        /// Tags 6 and 7 are strings handled exactly like uid, returning an empty string when
        /// absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ip
        {
            get { return _ip ?? string.Empty; }
            set { _ip = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool ipSpecified
        {
            get { return _ip != null; }
            set
            {
                if (value == (_ip == null))
                    _ip = value ? this.ip : (string) null;
            }
        }
        private bool ShouldSerializeip() { return ipSpecified; }
        private void Resetip() { ipSpecified = false; }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"address", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string address
        {
            get { return _address ?? string.Empty; }
            set { _address = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool addressSpecified
        {
            get { return _address != null; }
            set
            {
                if (value == (_address == null))
                    _address = value ? this.address : (string) null;
            }
        }
        private bool ShouldSerializeaddress() { return addressSpecified; }
        private void Resetaddress() { addressSpecified = false; }

        /// <summary>
        /// Tags 8 and 9 repeat the integer pattern, so roomNo and invited read as 0 when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"roomNo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roomNo
        {
            get { return _roomNo ?? default(int); }
            set { _roomNo = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool roomNoSpecified
        {
            get { return _roomNo != null; }
            set
            {
                if (value == (_roomNo == null))
                    _roomNo = value ? this.roomNo : (int?) null;
            }
        }
        private bool ShouldSerializeroomNo() { return roomNoSpecified; }
        private void ResetroomNo() { roomNoSpecified = false; }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"invited", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int invited
        {
            get { return _invited ?? default(int); }
            set { _invited = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool invitedSpecified
        {
            get { return _invited != null; }
            set
            {
                if (value == (_invited == null))
                    _invited = value ? this.invited : (int?) null;
            }
        }
        private bool ShouldSerializeinvited() { return invitedSpecified; }
        private void Resetinvited() { invitedSpecified = false; }

        /// <summary>
        /// Assigning an empty string to inviteName marks tag 10 present, whereas assigning null
        /// marks it absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"inviteName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string inviteName
        {
            get { return _inviteName ?? string.Empty; }
            set { _inviteName = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool inviteNameSpecified
        {
            get { return _inviteName != null; }
            set
            {
                if (value == (_inviteName == null))
                    _inviteName = value ? this.inviteName : (string) null;
            }
        }
        private bool ShouldSerializeinviteName() { return inviteNameSpecified; }
        private void ResetinviteName() { inviteNameSpecified = false; }

        /// <summary>
        /// Tags 11 to 14 are all nullable integers with the same Specified toggle and
        /// ShouldSerialize hook, and each reads as 0 when unset.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mode
        {
            get { return _mode ?? default(int); }
            set { _mode = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool modeSpecified
        {
            get { return _mode != null; }
            set
            {
                if (value == (_mode == null))
                    _mode = value ? this.mode : (int?) null;
            }
        }
        private bool ShouldSerializemode() { return modeSpecified; }
        private void Resetmode() { modeSpecified = false; }

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"praise", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int praise
        {
            get { return _praise ?? default(int); }
            set { _praise = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool praiseSpecified
        {
            get { return _praise != null; }
            set
            {
                if (value == (_praise == null))
                    _praise = value ? this.praise : (int?) null;
            }
        }
        private bool ShouldSerializepraise() { return praiseSpecified; }
        private void Resetpraise() { praiseSpecified = false; }

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int round
        {
            get { return _round ?? default(int); }
            set { _round = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool roundSpecified
        {
            get { return _round != null; }
            set
            {
                if (value == (_round == null))
                    _round = value ? this.round : (int?) null;
            }
        }
        private bool ShouldSerializeround() { return roundSpecified; }
        private void Resetround() { roundSpecified = false; }

        /// <summary>
        /// Tag 14 is the highest number used here; any new field needs an unused number so older
        /// data still decodes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int total
        {
            get { return _total ?? default(int); }
            set { _total = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool totalSpecified
        {
            get { return _total != null; }
            set
            {
                if (value == (_total == null))
                    _total = value ? this.total : (int?) null;
            }
        }
        private bool ShouldSerializetotal() { return totalSpecified; }
        private void Resettotal() { totalSpecified = false; }

        /// <summary>
        /// This is an explicit interface implementation, so the extension store is reachable only
        /// through IExtensible, which protobuf-net uses while reading and writing.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // When createIfMissing is true and no extension object exists, the helper creates one
            // and stores it in the field through the ref. Otherwise it returns the current object,
            // which may be null.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
