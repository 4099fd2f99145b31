/*
 * Defines a protobuf-net message with three optional string fields under tags 1 to 3, plus a store
 * for unknown fields. Each field keeps a nullable backing string in which null means absent. The
 * public getter turns absent into an empty string, and the Specified property reports and toggles
 * presence. The private ShouldSerialize and Reset methods, which protobuf-net finds by name, let
 * the serializer skip absent fields and clear them.
 */
using System;
using ProtoBuf;

namespace Player
{
	[Serializable, ProtoContract(Name = @"PlayerScore")]
	public class PlayerScore : IExtensible
	{
		private string _uid;
		[ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = DataFormat.Default)]
		public string uid
		{
			// Reading never yields null, so an absent uid and an explicitly empty one look the
			// same here; uidSpecified tells them apart.
			get { return this._uid ?? string.Empty; }
			set { this._uid = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
		public bool uidSpecified
		{
			get { return this._uid != null; }
			set
			{
				// Acts only when the requested state differs from the current one. Example: with
				// _uid null, setting true stores the getter's empty string, so an empty uid is
				// then written; setting false drops any value.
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


		private string _name;
		[ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return this._name ?? string.Empty; }
			set { this._name = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
		public bool nameSpecified
		{
			get { return this._name != null; }
			set
			{
				if (value == (this._name == null))
					this._name = value ? this.name : (string)null;
			}
		}


		private bool ShouldSerializename()
		{
			return this.nameSpecified;
		}


		private void Resetname()
		{
			this.nameSpecified = false;
		}


		private string _score;
		[ProtoMember(3, IsRequired = false, Name = @"score", DataFormat = DataFormat.Default)]
		public string score
		{
			get { return this._score ?? string.Empty; }
			set { this._score = value; }
		}

		[global::System.Xml.Serialization.XmlIgnore(), global::System.ComponentModel.Browsable(false)]
		public bool scoreSpecified
		{
			get { return this._score != null; }
			set
			{
				if (value == (this._score == null))
					this._score = value ? this.score : (string)null;
			}
		}


		private bool ShouldSerializescore()
		{
			return this.scoreSpecified;
		}


		private void Resetscore()
		{
			this.scoreSpecified = false;
		}


		/// <summary>
		/// Created on demand to hold fields whose tags this class does not declare, so they can
		/// survive a read followed by a write.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
