/*
 * Protocol-buffer message contracts for chat traffic: HPChatSend carries an int type and a byte
 * payload, HPChatRes carries the same plus a uid string, and HPChatSendRes carries only an int
 * result. Each field is kept in a nullable or reference backing field where null means absent. The
 * matching Specified property reports and toggles that presence, and protobuf-net calls
 * ShouldSerializeX to skip absent fields on write and ResetX to clear them. Undeclared fields read
 * from the wire are kept in each instance's extension object.
 */
using System;
using ProtoBuf;

namespace Chat{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HPChatRes")]
    public class HPChatRes : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Nullable so an unset type can be told apart from an explicit 0; with TwosComplement a
        /// negative value is written as a plain varint and costs ten bytes on the wire.
        /// </summary>
        private int? _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            // An absent type reads as 0, so callers must check typeSpecified before treating 0 as
            // a real value.
            get { return _type ?? default(int); }
            set { _type = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool typeSpecified
        {
            get { return _type != null; }
            // Acts only when the requested state differs from the current one. Setting it true on
            // an absent field stores type's current value, which is 0, and setting it false on a
            // present field nulls it; with _type = 5, typeSpecified = true leaves 5 in place.
            set { if (value == (_type == null)) _type = value ? type : (int?)null; }
        }
        /// <summary>
        /// protobuf-net looks this up by naming convention before writing, so an absent type is
        /// omitted instead of being sent as 0.
        /// </summary>
        private bool ShouldSerializetype() { return typeSpecified; }
        private void Resettype() { typeSpecified = false; }

        private string _uid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string uid
        {
            // An absent uid reads as an empty string, so a missing uid and an empty one look the
            // same here; uidSpecified separates them.
            get { return _uid ?? ""; }
            set { _uid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool uidSpecified
        {
            get { return _uid != null; }
            set { if (value == (_uid == null)) _uid = value ? uid : null; }
        }
        private bool ShouldSerializeuid() { return uidSpecified; }
        private void Resetuid() { uidSpecified = false; }

        private byte[] _msg;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] msg
        {
            // Unlike the string fields, msg has no fallback and returns null when absent, so
            // callers must null-check it before reading its length.
            get { return _msg; }
            set { _msg = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool msgSpecified
        {
            get { return _msg != null; }
            set { if (value == (_msg == null)) _msg = value ? msg : null; }
        }
        private bool ShouldSerializemsg() { return msgSpecified; }
        private void Resetmsg() { msgSpecified = false; }

        /// <summary>
        /// Holds fields the contract does not declare, so they survive a read-then-write round
        /// trip; protobuf-net creates it only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HPChatSend")]
    public class HPChatSend : global::ProtoBuf.IExtensible
    {

        private int? _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type ?? default(int); }
            set { _type = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool typeSpecified
        {
            get { return _type != null; }
            set { if (value == (_type == null)) _type = value ? type : (int?)null; }
        }
        private bool ShouldSerializetype() { return typeSpecified; }
        private void Resettype() { typeSpecified = false; }

        private byte[] _msg;
        /// <summary>
        /// msg is field 2 here but field 3 in HPChatRes, so the same payload sits under different
        /// tags in the two messages.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool msgSpecified
        {
            get { return _msg != null; }
            set { if (value == (_msg == null)) _msg = value ? msg : null; }
        }
        private bool ShouldSerializemsg() { return msgSpecified; }
        private void Resetmsg() { msgSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HPChatSendRes")]
    public class HPChatSendRes : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// An unset result reads as 0, so check resultSpecified before treating 0 as an actual
        /// outcome.
        /// </summary>
        private int? _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            set { if (value == (_result == null)) _result = value ? result : (int?)null; }
        }
        private bool ShouldSerializeresult() { return resultSpecified; }
        private void Resetresult() { resultSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
