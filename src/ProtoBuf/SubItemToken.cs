namespace ProtoBuf
{
    public struct SubItemToken
    {
        internal readonly int value;
        /// <summary>
        /// Only this assembly can create the token or read its value.
        /// </summary>
        internal SubItemToken(int value) { this.value = value; }
    }
}
