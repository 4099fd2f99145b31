using System;

namespace ProtoBuf.Serializers
{
    /// <summary>
    /// Nullable<UInt64> and UInt64 are treated identically; nulls are not
    /// tolerant, but are not expected. WriteValue only receives non-null values etc.
    /// </summary>
    internal sealed class UInt64Serializer : IProtoSerializer
    {
        /// <summary>
        /// The model is not used; the serializer holds no state.
        /// </summary>
        public UInt64Serializer(ProtoBuf.Meta.TypeModel model)
        {
        }
        #region IProtoSerializer Members
        System.Type IProtoSerializer.ExpectedType
        {
            get { return ExpectedType; }
        }
        bool IProtoSerializer.RequiresOldValue { get { return false; } }
        bool IProtoSerializer.ReturnsValue { get { return true; } }

        public object Read(object value, ProtoReader source)
        {
            // The incoming value is ignored because RequiresOldValue is false, and the result
            // comes back boxed as ulong.
            return source.ReadUInt64();
        }
        public void Write(object value, ProtoWriter dest)
        {
            // Unboxing needs a boxed ulong exactly; a long or int in the box throws
            // InvalidCastException.
            ProtoWriter.WriteUInt64((UInt64)value, dest);
        }
        #endregion
        private static readonly System.Type expectedType = typeof(UInt64);
        /// <summary>
        /// Indicates the type of object that the serializer expects
        /// </summary>
        public System.Type ExpectedType
        {
            get { return expectedType; }
        }
    }
}
