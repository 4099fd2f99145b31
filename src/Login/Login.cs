/*
 * Protobuf-net contracts for the login exchange. HPLogin carries the account id, name, icon,
 * device id, platform and sex. HPLoginRes brings back a result code, the player record and three
 * URL strings. Every scalar sits in a nullable backing field behind a Specified flag, so a string
 * never set reads as empty and an int as 0 while the flag stays false, and the ShouldSerialize
 * method keeps it off the wire.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Login
{
    /// <summary>
    /// Login request (1001). uid is the WeChat or typed account id.
    /// </summary>
    [Serializable, ProtoContract(Name=@"HPLogin")]
    public class HPLogin : IExtensible
    {
        /// <summary>
        /// An empty request writes no fields at all; each property must be set for it to be sent.
        /// </summary>
        public HPLogin() {}
        
        private string _uid;
        [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.Default)]
        public string uid
        {
            // Assigning null here makes uid absent again rather than empty, so no field 1 is
            // written.
            get { return _uid ?? string.Empty; }
            set { _uid = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool uidSpecified
        {
            get { return _uid != null; }
            // Setting true while absent stores the empty string, so an empty field 1 is then
            // written. Setting false clears it to null. Setting the current state changes nothing.
            set { if (value == (_uid == null)) _uid = value ? this.uid : (string)null; }
        }
        private bool ShouldSerializeuid() { return uidSpecified; }
        private void Resetuid() { uidSpecified = false; }
        
        private string _uname;
        [ProtoMember(2, IsRequired = false, Name=@"uname", DataFormat = DataFormat.Default)]
        public string uname
        {
            get { return _uname ?? string.Empty; }
            set { _uname = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool unameSpecified
        {
            get { return _uname != null; }
            set { if (value == (_uname == null)) _uname = value ? this.uname : (string)null; }
        }
        private bool ShouldSerializeuname() { return unameSpecified; }
        private void Resetuname() { unameSpecified = false; }
        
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
            set { if (value == (_icon == null)) _icon = value ? this.icon : (string)null; }
        }
        private bool ShouldSerializeicon() { return iconSpecified; }
        private void Reseticon() { iconSpecified = false; }
        
        private string _deviceId;
        [ProtoMember(4, IsRequired = false, Name=@"deviceId", DataFormat = DataFormat.Default)]
        public string deviceId
        {
            // deviceId and platform follow the same rule: an empty read does not prove the field
            // was sent.
            get { return _deviceId ?? string.Empty; }
            set { _deviceId = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool deviceIdSpecified
        {
            get { return _deviceId != null; }
            set { if (value == (_deviceId == null)) _deviceId = value ? this.deviceId : (string)null; }
        }
        private bool ShouldSerializedeviceId() { return deviceIdSpecified; }
        private void ResetdeviceId() { deviceIdSpecified = false; }
        
        private string _platform;
        [ProtoMember(5, IsRequired = false, Name=@"platform", DataFormat = DataFormat.Default)]
        public string platform
        {
            get { return _platform ?? string.Empty; }
            set { _platform = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool platformSpecified
        {
            get { return _platform != null; }
            set { if (value == (_platform == null)) _platform = value ? this.platform : (string)null; }
        }
        private bool ShouldSerializeplatform() { return platformSpecified; }
        private void Resetplatform() { platformSpecified = false; }
        
        /// <summary>
        /// sex is sent as a plain int. Leaving it unset sends nothing, while setting 0 explicitly
        /// writes field 6 with 0.
        /// </summary>
        private int? _sex;
        [ProtoMember(6, IsRequired = false, Name=@"sex", DataFormat = DataFormat.TwosComplement)]
        public int sex
        {
            get { return _sex ?? default(int); }
            set { _sex = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool sexSpecified
        {
            get { return _sex != null; }
            // For example, sexSpecified = true on a new request stores 0, and sexSpecified = false
            // after sex = 2 clears it to null, so sex then reads 0.
            set { if (value == (_sex == null)) _sex = value ? this.sex : (int?)null; }
        }
        private bool ShouldSerializesex() { return sexSpecified; }
        private void Resetsex() { sexSpecified = false; }
        
        /// <summary>
        /// Holds wire fields this contract does not declare, so they are kept when a message is
        /// read and written out again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Login reply (1001). result 0 is success; player is read even on failure, so the server always sends it.
    /// </summary>
    [Serializable, ProtoContract(Name=@"HPLoginRes")]
    public class HPLoginRes : IExtensible
    {
        /// <summary>
        /// A reply lacking field 1 reads result 0, the same as success, so only resultSpecified
        /// shows the field was absent.
        /// </summary>
        public HPLoginRes() {}
        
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
            set { if (value == (_result == null)) _result = value ? this.result : (int?)null; }
        }
        private bool ShouldSerializeresult() { return resultSpecified; }
        private void Resetresult() { resultSpecified = false; }
        
        /// <summary>
        /// Unlike the scalars, this has no Specified flag: null means absent and is not written.
        /// Reading a reply without field 2 leaves player null rather than an empty record.
        /// </summary>
        private Player.PlayerInfo _player = null;
        [ProtoMember(2, IsRequired = false, Name=@"player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Player.PlayerInfo player
        {
            get { return _player; }
            set { _player = value; }
        }
        
        private string _webUrl;
        [ProtoMember(3, IsRequired = false, Name=@"webUrl", DataFormat = DataFormat.Default)]
        public string webUrl
        {
            // An absent URL reads as an empty string, so an empty value here may mean the field
            // was never sent; webUrlSpecified tells the two apart.
            get { return _webUrl ?? string.Empty; }
            set { _webUrl = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool webUrlSpecified
        {
            get { return _webUrl != null; }
            set { if (value == (_webUrl == null)) _webUrl = value ? this.webUrl : (string)null; }
        }
        private bool ShouldSerializewebUrl() { return webUrlSpecified; }
        private void ResetwebUrl() { webUrlSpecified = false; }
        
        private string _imgUrl;
        [ProtoMember(4, IsRequired = false, Name=@"imgUrl", DataFormat = DataFormat.Default)]
        public string imgUrl
        {
            get { return _imgUrl ?? string.Empty; }
            set { _imgUrl = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool imgUrlSpecified
        {
            get { return _imgUrl != null; }
            // Setting true while absent stores the empty string, and setting false clears it.
            // Setting the flag to its current state is ignored.
            set { if (value == (_imgUrl == null)) _imgUrl = value ? this.imgUrl : (string)null; }
        }
        private bool ShouldSerializeimgUrl() { return imgUrlSpecified; }
        private void ResetimgUrl() { imgUrlSpecified = false; }
        
        private string _noticeUrl;
        [ProtoMember(5, IsRequired = false, Name=@"noticeUrl", DataFormat = DataFormat.Default)]
        public string noticeUrl
        {
            // Like imgUrl, noticeUrl reads back as empty when absent and never as null.
            get { return _noticeUrl ?? string.Empty; }
            set { _noticeUrl = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool noticeUrlSpecified
        {
            get { return _noticeUrl != null; }
            set { if (value == (_noticeUrl == null)) _noticeUrl = value ? this.noticeUrl : (string)null; }
        }
        private bool ShouldSerializenoticeUrl() { return noticeUrlSpecified; }
        private void ResetnoticeUrl() { noticeUrlSpecified = false; }
        
        /// <summary>
        /// Keeps reply fields that this contract does not declare, so re-serializing the reply
        /// writes them back out.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
