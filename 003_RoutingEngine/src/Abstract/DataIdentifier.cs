namespace RoutingEngine.Abstract
{
    public abstract class DataIdentifier<TDataPacket>
    {
        /// <summary>
        /// Returns a non-nullable int, so Identify never yields null.
        /// </summary>
        protected abstract int IdentifierData(TDataPacket data);

        public DataIdentifier() { }

        public int? Identify(TDataPacket data)
        {
            return IdentifierData(data);
        }
    }
}
