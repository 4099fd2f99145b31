/*
 * Protocol-buffer contract for a notice, with a string level, a string notice text and an int
 * times count as fields 1 to 3. Each value lives in a nullable backing field where null means not
 * sent. The Specified properties expose and toggle that presence, and protobuf-net uses
 * ShouldSerializeX to leave absent fields out. Absent strings read as empty and an absent times
 * reads as 0.
 */
using System;
using ProtoBuf;

namespace Extra{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NoticeInfo")]
    public class NoticeInfo : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// An absent level reads as an empty string; levelSpecified tells it apart from an empty
        /// string that was actually sent.
        /// </summary>
        private string _level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string level
        {
            get { return _level ?? ""; }
            set { _level = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool levelSpecified
        {
            get { return _level != null; }
            set { if (value == (_level == null)) _level = value ? level : null; }
        }
        private bool ShouldSerializelevel() { return levelSpecified; }
        private void Resetlevel() { levelSpecified = false; }

        private string _notice;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string notice
        {
            get { return _notice ?? ""; }
            set { _notice = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool noticeSpecified
        {
            get { return _notice != null; }
            set { if (value == (_notice == null)) _notice = value ? notice : null; }
        }
        private bool ShouldSerializenotice() { return noticeSpecified; }
        private void Resetnotice() { noticeSpecified = false; }

        /// <summary>
        /// An absent times reads as 0; check timesSpecified to tell it from an explicit 0.
        /// </summary>
        private int? _times;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int times
        {
            get { return _times ?? default(int); }
            set { _times = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool timesSpecified
        {
            get { return _times != null; }
            // Setting it true on an absent times stores 0 and makes the field present, so it will
            // be written; setting it false discards any value.
            set { if (value == (_times == null)) _times = value ? times : (int?)null; }
        }
        private bool ShouldSerializetimes() { return timesSpecified; }
        private void Resettimes() { timesSpecified = false; }

        /// <summary>
        /// Keeps undeclared wire fields across a read-then-write round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
