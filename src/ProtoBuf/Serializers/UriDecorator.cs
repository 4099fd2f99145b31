using System;
using ProtoBuf.Serializers;

namespace ProtoBuf.Serializers
{
    internal sealed class UriDecorator : ProtoDecoratorBase
    {
        public UriDecorator(ProtoBuf.Meta.TypeModel model, IProtoSerializer tail) : base(tail) { }
        private static readonly System.Type expectedType = typeof(Uri);
        public override Type ExpectedType {get { return expectedType; } }
        public override bool RequiresOldValue {get { return false; } }
        public override bool ReturnsValue {get { return true; } }
        public override void Write(object value, ProtoWriter dest)
        {
            // AbsoluteUri throws for a relative Uri, so only absolute addresses can be written.
            Tail.Write(((System.Uri)value).AbsoluteUri, dest);
        }
        public override object Read(object value, ProtoReader source)
        {
            string s = (string)Tail.Read(null, source);
            // An empty string reads back as null rather than as a Uri.
            return s.Length == 0 ? null : new Uri(s);
        }
    }
}
