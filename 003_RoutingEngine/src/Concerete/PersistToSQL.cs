using RoutingEngine.Abstract;

namespace RoutingEngine.Concerete
{
    class PersistToSQL : DataPersistor<string>
    {
        public PersistToSQL(string data) : base(data) { }

        /// <summary>
        /// Always reports success and stores nothing, so persistence never fails.
        /// </summary>
        protected override bool PersistData(string data)
        {
            return true;
        }
    }
}
