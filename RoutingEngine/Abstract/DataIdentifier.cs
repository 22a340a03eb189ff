namespace RoutingEngine.Abstract
{
    public abstract class DataIdentifier<TDataPacket>
    {
        /// <summary>
        /// Returns the rule id of an identified message, or null when it is not this rule's message.
        /// </summary>
        protected abstract int? IdentifierData(TDataPacket data);

        public DataIdentifier() { }

        public int? Identify(TDataPacket data)
        {
            return IdentifierData(data);
        }
    }
}
