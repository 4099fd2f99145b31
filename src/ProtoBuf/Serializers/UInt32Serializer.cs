using System;

namespace ProtoBuf.Serializers
{
    /// <summary>
    /// Nullable<UInt32> and UInt32 are treated identically; nulls are not
    /// tolerant, but are not expected. WriteValue only receives non-null values etc.
    /// </summary>
    internal sealed class UInt32Serializer : IProtoSerializer
    {
        /// <summary>
        /// The model is not used; the serializer holds no state.
        /// </summary>
        public UInt32Serializer(ProtoBuf.Meta.TypeModel model)
        {
        }
        #region IProtoSerializer Members
        System.Type IProtoSerializer.ExpectedType { get { return ExpectedType; } }
        bool IProtoSerializer.RequiresOldValue { get { return false; } }
        bool IProtoSerializer.ReturnsValue { get { return true; } }

        public object Read(object value, ProtoReader source)
        {
            // The incoming value is ignored because RequiresOldValue is false, and the result
            // comes back boxed as uint.
            return source.ReadUInt32();
        }

        public void Write(object value, ProtoWriter dest)
        {
            // Unboxing needs a boxed uint exactly; an int or long in the box throws
            // InvalidCastException.
            ProtoWriter.WriteUInt32((UInt32)value, dest);
        }
        #endregion
        private static readonly System.Type expectedType = typeof(UInt32);
        /// <summary>
        /// Indicates the type of object that the serializer expects
        /// </summary>
        public System.Type ExpectedType
        {
            get { return expectedType; }
        }
    }
}
