using System;

namespace ProtoBuf.Serializers
{
    /// <summary>
    /// Nullable<UInt16> and UInt16 are treated identically; nulls are not
    /// tolerant, but are not expected. WriteValue only receives non-null values etc.
    /// </summary>
    internal class UInt16Serializer : IProtoSerializer
    {
        /// <summary>
        /// The model is not used, so no state is kept and one instance behaves like any other.
        /// </summary>
        public UInt16Serializer(ProtoBuf.Meta.TypeModel model)
        {
        }
        #region IProtoSerializer Members
        System.Type IProtoSerializer.ExpectedType
        {
            get { return ExpectedType; }
        }
        bool IProtoSerializer.RequiresOldValue { get { return false; } }
        bool IProtoSerializer.ReturnsValue { get { return true; } }

        public virtual object Read(object value, ProtoReader source)
        {
            // The incoming value is ignored because RequiresOldValue is false, and the result is
            // boxed as ushort.
            return source.ReadUInt16();
        }
        public virtual void Write(object value, ProtoWriter dest)
        {
            // Unboxing needs a boxed ushort exactly; any other boxed type, even int, throws
            // InvalidCastException.
            ProtoWriter.WriteUInt16((ushort)value, dest);
        }
        #endregion
        private static readonly System.Type expectedType = typeof(UInt16);
        /// <summary>
        /// Indicates the type of object that the serializer expects
        /// </summary>
        public virtual System.Type ExpectedType
        {
            get { return expectedType; }
        }
    }
}
