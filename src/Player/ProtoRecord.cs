/*
 * Declares three protobuf-net messages that share one pattern: a record message, a video message
 * and a one-field player message. The record and the video each own a repeated list of PlayerScore
 * messages next to their optional integer and string fields. Every optional scalar lives in a
 * nullable backing field whose getter substitutes 0 or an empty string. Its Specified property
 * reports and toggles presence, and its private ShouldSerialize and Reset methods, found by name,
 * let protobuf-net skip or clear the field. Each class also keeps its own store for unknown
 * fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Player
{
	[Serializable, ProtoContract(Name = @"PlayerRecord")]
	public class PlayerRecord : IExtensible
	{
		/// <summary>
		/// Readonly and created at construction, so the list is never null. Callers add entries to
		/// it rather than assigning a new list, and protobuf-net fills it in place when reading. An
		/// empty list writes no players field.
		/// </summary>
		private readonly List<PlayerScore> _players = new List<PlayerScore>();
		/// <summary>
		/// Has no IsRequired flag or Specified pair, since a repeated field is present only when
		/// the list has entries. Tag 5 is declared first, but tag numbers, not member order,
		/// identify fields on the wire.
		/// </summary>
		[ProtoMember(5, Name = @"players", DataFormat = DataFormat.Default)]
		public List<PlayerScore> players
		{
			get { return this._players; }
		}

		private int? _roomId;
		[ProtoMember(1, IsRequired = false, Name = @"roomId", DataFormat = DataFormat.TwosComplement)]
		public int roomId
		{
			get { return this._roomId ?? default(int); }
			set { this._roomId = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
		public bool roomIdSpecified
		{
			get { return this._roomId != null; }
			set
			{
				// Changes presence only when the requested state differs. Setting true on an unset
				// roomId stores 0 so that a zero is written, setting false removes the value, and
				// repeating the current state does nothing.
				if (value == (this._roomId == null))
					this._roomId = value ? this.roomId : (int?)null;
			}
		}


		private bool ShouldSerializeroomId()
		{
			return this.roomIdSpecified;
		}


		private void ResetroomId()
		{
			this.roomIdSpecified = false;
		}


		private int? _roomNo;
		[ProtoMember(2, IsRequired = false, Name = @"roomNo", DataFormat = DataFormat.TwosComplement)]
		public int roomNo
		{
			get { return this._roomNo ?? default(int); }
			set { this._roomNo = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
		public bool roomNoSpecified
		{
			get { return this._roomNo != null; }
			set
			{
				if (value == (this._roomNo == null))
					this._roomNo = value ? this.roomNo : (int?)null;
			}
		}


		private bool ShouldSerializeroomNo()
		{
			return this.roomNoSpecified;
		}


		private void ResetroomNo()
		{
			this.roomNoSpecified = false;
		}


		private int? _result;
		/// <summary>
		/// Like the other integers here, result is written as a plain varint, so a negative result
		/// costs ten bytes on the wire.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
		public int result
		{
			get { return this._result ?? default(int); }
			set { this._result = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
		public bool resultSpecified
		{
			get { return this._result != null; }
			set
			{
				if (value == (this._result == null))
					this._result = value ? this.result : (int?)null;
			}
		}


		private bool ShouldSerializeresult()
		{
			return this.resultSpecified;
		}


		private void Resetresult()
		{
			this.resultSpecified = false;
		}

		private string _date;
		[ProtoMember(4, IsRequired = false, Name = @"date", DataFormat = DataFormat.Default)]
		public string date
		{
			// The date stays an unparsed string, and an absent date reads as empty, so
			// dateSpecified must be checked before an empty value is treated as real.
			get { return this._date ?? string.Empty; }
			set { this._date = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
		public bool dateSpecified
		{
			get { return this._date != null; }
			set
			{
				if (value == (this._date == null))
					this._date = value ? this.date : (string)null;
			}
		}


		private bool ShouldSerializedate()
		{
			return this.dateSpecified;
		}


		private void Resetdate()
		{
			this.dateSpecified = false;
		}

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

	}

	[Serializable, ProtoContract(Name = @"PlayerVideo")]
	public class PlayerVideo : IExtensible
	{
		private readonly List<PlayerScore> _players = new List<PlayerScore>();
		/// <summary>
		/// The same in-place list as in PlayerRecord, but under tag 3 here instead of 5, so the tag
		/// differs when data moves between the two messages.
		/// </summary>
		[ProtoMember(3, Name = @"players", DataFormat = DataFormat.Default)]
		public List<PlayerScore> players
		{
			get { return this._players; }
		}

		private int? _id;
		[ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return this._id ?? default(int); }
			set { this._id = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
		public bool idSpecified
		{
			get { return this._id != null; }
			set
			{
				if (value == (this._id == null))
					this._id = value ? this.id : (int?)null;
			}
		}


		private bool ShouldSerializeid()
		{
			return this.idSpecified;
		}


		private void Resetid()
		{
			this.idSpecified = false;
		}


		private int? _type;
		[ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			// Returns 0 when absent, like id; the class attaches no meaning to particular values.
			get { return this._type ?? default(int); }
			set { this._type = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
		public bool typeSpecified
		{
			get { return this._type != null; }
			set
			{
				if (value == (this._type == null))
					this._type = value ? this.type : (int?)null;
			}
		}


		private bool ShouldSerializetype()
		{
			return this.typeSpecified;
		}


		private void Resettype()
		{
			this.typeSpecified = false;
		}


		private string _date;
		[ProtoMember(4, IsRequired = false, Name = @"date", DataFormat = DataFormat.Default)]
		public string date
		{
			get { return this._date ?? string.Empty; }
			set { this._date = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
		public bool dateSpecified
		{
			get { return this._date != null; }
			set
			{
				if (value == (this._date == null))
					this._date = value ? this.date : (string)null;
			}
		}


		private bool ShouldSerializedate()
		{
			return this.dateSpecified;
		}


		private void Resetdate()
		{
			this.dateSpecified = false;
		}


		private string _path;
		[ProtoMember(5, IsRequired = false, Name = @"path", DataFormat = DataFormat.Default)]
		public string path
		{
			get { return this._path ?? string.Empty; }
			set { this._path = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
		public bool pathSpecified
		{
			get { return this._path != null; }
			set
			{
				// Setting true on an unset path stores an empty string so that an empty path gets
				// written; setting false drops any stored path.
				if (value == (this._path == null))
					this._path = value ? this.path : (string)null;
			}
		}


		private bool ShouldSerializepath()
		{
			return this.pathSpecified;
		}

		private void Resetpath()
		{
			this.pathSpecified = false;
		}


		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}


	/// <summary>
	/// Carries only an optional uid under tag 1, the same tag and type as PlayerScore's uid.
	/// PlayerScore bytes read as HPPlayer therefore keep the uid, and tags 2 and 3 go to the
	/// extension store as unknown fields.
	/// </summary>
	[Serializable, ProtoContract(Name = @"HPPlayer")]
	public class HPPlayer : IExtensible
	{
		private string _uid;
		[ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = DataFormat.Default)]
		public string uid
		{
			get { return this._uid ?? string.Empty; }
			set { this._uid = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
		public bool uidSpecified
		{
			get { return this._uid != null; }
			set
			{
				if (value == (this._uid == null))
					this._uid = value ? this.uid : (string)null;
			}
		}


		private bool ShouldSerializeuid()
		{
			return this.uidSpecified;
		}


		private void Resetuid()
		{
			this.uidSpecified = false;
		}


		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Each instance has its own store, filled only when reading meets undeclared tags or when
		/// a caller asks with createIfMissing true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
