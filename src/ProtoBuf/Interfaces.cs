using System;
using System.IO;

namespace ProtoBuf
{
	/// <summary>
	/// Lets a message hold fields it does not model. createIfMissing decides whether a store is
	/// created when none exists.
	/// </summary>
	public interface IExtensible
	{
		IExtension GetExtensionObject(bool createIfMissing);
	}

	/// <summary>
	/// Each Begin call must be paired with its End call. Passing commit = false discards what was
	/// appended.
	/// </summary>
	public interface IExtension
	{
		Stream BeginAppend();
		void EndAppend(Stream stream, bool commit);
		Stream BeginQuery();
		void EndQuery(Stream stream);
		int GetLength();
	}
}

namespace ProtoBuf.Meta
{
	public delegate void LockContentedEventHandler(object sender, LockContentedEventArgs args);

	public delegate void TypeFormatEventHandler(object sender, TypeFormatEventArgs args);
}

namespace ProtoBuf.Serializers
{
	/// <summary>
	/// RequiresOldValue means Read receives the existing value. ReturnsValue means the caller must
	/// use what Read returns.
	/// </summary>
	internal interface IProtoSerializer
	{
		Type ExpectedType { get; }
		void Write(object value, ProtoWriter dest);
		object Read(object value, ProtoReader source);
		bool RequiresOldValue { get; }
		bool ReturnsValue { get; }
	}

	internal interface IProtoTypeSerializer : IProtoSerializer
	{
		bool HasCallbacks(ProtoBuf.Meta.TypeModel.CallbackType callbackType);
		bool CanCreateInstance();
		object CreateInstance(ProtoReader source);
		void Callback(object value, ProtoBuf.Meta.TypeModel.CallbackType callbackType, SerializationContext context);
	}

	internal interface ISerializerProxy
	{
		IProtoSerializer Serializer { get; }
	}
}
