/*
 * Message bodies exchanged with the server through protobuf-net: a mail page request and its
 * reply, the new-mail flag, a player invite with its reply, and a notice push. Every scalar is an
 * int? behind an int property, so an unset field reads as 0 and is left out when writing, while
 * its Specified flag tells a 0 that was sent apart from no value. Ints use TwosComplement, the
 * plain varint form in which a negative number takes ten bytes. Repeated fields are read-only
 * lists that reading appends to, and an empty list writes nothing.
 */
namespace Extra
{
    /// <summary>
    /// Request for a page of mail. Assigning page, even 0, marks it specified, so a page 0 set on
    /// purpose is written while a page never assigned is not.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPMailGet")]
    public class HPMailGet : global::ProtoBuf.IExtensible
    {
        public HPMailGet() {}
        
        private int? _page;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int page
        {
            get { return _page ?? default(int); }
            set { _page = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool pageSpecified
        {
            get { return _page != null; }
            // Example: with page unset, pageSpecified = true stores 0 and the field is then
            // written; with page 5, pageSpecified = false clears it to null and the getter returns
            // 0 again.
            set { if (value == (_page == null)) _page = value ? this.page : (int?)null; }
        }
        /// <summary>
        /// ShouldSerializepage and Resetpage are found by name, not called in this code; they only
        /// mirror pageSpecified.
        /// </summary>
        private bool ShouldSerializepage() { return pageSpecified; }
        private void Resetpage() { pageSpecified = false; }
        
        /// <summary>
        /// Kept per instance, so unknown fields read into one message stay with that same message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// One page of mail (8002); total is the number of pages.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPMailGetRes")]
    public class HPMailGetRes : global::ProtoBuf.IExtensible
    {
        public HPMailGetRes() {}
        
        /// <summary>
        /// result is tag 1; a reply that leaves it out reads as 0, the same as an explicit 0,
        /// unless resultSpecified is checked.
        /// </summary>
        private int? _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result ?? default(int); }
            set { _result = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            // Example: resultSpecified = true on an unset result stores 0; setting it true again
            // changes nothing, because the setter acts only when the flag would flip.
            set { if (value == (_result == null)) _result = value ? this.result : (int?)null; }
        }
        private bool ShouldSerializeresult() { return resultSpecified; }
        private void Resetresult() { resultSpecified = false; }
        
        /// <summary>
        /// page is tag 2; it reads 0 when absent, so pageSpecified is the way to know the reply
        /// named a page.
        /// </summary>
        private int? _page;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int page
        {
            get { return _page ?? default(int); }
            set { _page = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool pageSpecified
        {
            get { return _page != null; }
            set { if (value == (_page == null)) _page = value ? this.page : (int?)null; }
        }
        private bool ShouldSerializepage() { return pageSpecified; }
        private void Resetpage() { pageSpecified = false; }
        
        /// <summary>
        /// When total is absent it reads as 0, indistinguishable from a reply that reports no pages
        /// unless totalSpecified is checked.
        /// </summary>
        private int? _total;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            set { if (value == (_total == null)) _total = value ? this.total : (int?)null; }
        }
        private bool ShouldSerializetotal() { return totalSpecified; }
        private void Resettotal() { totalSpecified = false; }
        
        /// <summary>
        /// Tag 4 carries one MailInfo per entry; the list is made with the object and has no
        /// setter, so reading adds to it and callers clear or fill it in place. It is never null,
        /// and an empty list puts nothing on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Extra.MailInfo> _list = new global::System.Collections.Generic.List<Extra.MailInfo>();
        [global::ProtoBuf.ProtoMember(4, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Extra.MailInfo> list
        {
            get { return _list; }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// New-mail flag (8001): result 0 means there is new mail.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPMailNewRes")]
    public class HPMailNewRes : global::ProtoBuf.IExtensible
    {
        public HPMailNewRes() {}
        
        /// <summary>
        /// Because an unset result reads as 0, a reply without this field looks like new mail
        /// unless resultSpecified is checked.
        /// </summary>
        private int? _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result ?? default(int); }
            set { _result = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            set { if (value == (_result == null)) _result = value ? this.result : (int?)null; }
        }
        private bool ShouldSerializeresult() { return resultSpecified; }
        private void Resetresult() { resultSpecified = false; }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Names the inviter (2011) by numeric id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPPlayerInvite")]
    public class HPPlayerInvite : global::ProtoBuf.IExtensible
    {
        public HPPlayerInvite() {}
        
        /// <summary>
        /// uid is tag 1; assigning any value, 0 included, causes it to be written.
        /// </summary>
        private int? _uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uid
        {
            get { return _uid ?? default(int); }
            set { _uid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool uidSpecified
        {
            get { return _uid != null; }
            set { if (value == (_uid == null)) _uid = value ? this.uid : (int?)null; }
        }
        private bool ShouldSerializeuid() { return uidSpecified; }
        private void Resetuid() { uidSpecified = false; }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Reply to an invite, holding only result as tag 1, with the same unset-reads-as-0 rule as the
    /// other results here.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPPlayerInviteRes")]
    public class HPPlayerInviteRes : global::ProtoBuf.IExtensible
    {
        public HPPlayerInviteRes() {}
        
        private int? _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result ?? default(int); }
            set { _result = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            set { if (value == (_result == null)) _result = value ? this.result : (int?)null; }
        }
        private bool ShouldSerializeresult() { return resultSpecified; }
        private void Resetresult() { resultSpecified = false; }
        
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown fields in an invite reply are kept here rather than dropped, made on first need.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Notice push (7001): isClear 1 replaces the queued notices.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HPNoticeRes")]
    public class HPNoticeRes : global::ProtoBuf.IExtensible
    {
        public HPNoticeRes() {}
        
        /// <summary>
        /// NoticeInfo entries arrive here as tag 1, appended in wire order; the list has no setter
        /// and is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Extra.NoticeInfo> _list = new global::System.Collections.Generic.List<Extra.NoticeInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Extra.NoticeInfo> list
        {
            get { return _list; }
        }
        
        private int? _isClear;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isClear", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isClear
        {
            // An absent isClear reads as 0, never as 1, so a push without it cannot be taken as
            // the replacing kind.
            get { return _isClear ?? default(int); }
            set { _isClear = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool isClearSpecified
        {
            get { return _isClear != null; }
            // Setting isClearSpecified to true on an unset field stores 0, not 1.
            set { if (value == (_isClear == null)) _isClear = value ? this.isClear : (int?)null; }
        }
        private bool ShouldSerializeisClear() { return isClearSpecified; }
        private void ResetisClear() { isClearSpecified = false; }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
