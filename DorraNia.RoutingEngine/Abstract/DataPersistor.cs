using DorraNia.RoutingEngine.Interface;

namespace DorraNia.RoutingEngine.Abstract
{
    /// <summary>
    /// Skeleton class for Persisting data. This isn't meant to provide customised
    /// logic, but is provided to have a uniform method implementation
    /// </summary>
    internal abstract class DataPersistor
    {
        /// <summary>
        /// Holds the value given here so Persist takes no argument and stores exactly what was
        /// captured.
        /// </summary>
        public DataPersistor(string data)
        {
            this.dataToPersist = data;
        }

        protected internal Ilogger Logger { get; set; }
        private string dataToPersist { get; set; }
        protected abstract bool PersistData(string data);

        /// <summary>
        /// Persist data to the storage medium.
        /// </summary>
        public bool Persist()
        {
            // Returns the subclass result as-is; callers decide what false means.
            return PersistData(dataToPersist);
        }
    }
}
