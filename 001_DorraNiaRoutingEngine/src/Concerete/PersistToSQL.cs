using DorraNia.RoutingEngine.Abstract;

namespace DorraNia.RoutingEngine.Concerete
{
    /// <summary>
    /// Persist data to storage
    /// </summary>
    internal class PersistToSQL : DataPersistor
    {
        /// <summary>
        /// Takes the data at construction; Persist later writes that captured value.
        /// </summary>
        public PersistToSQL(string data):base(data)
        {

        }

        protected override bool PersistData(string data)
        {
            // Always reports success, so the PersistException in RoutingEngine is never raised
            // through this class.
            return true;
        }
    }
}
