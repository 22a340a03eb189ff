/*
 * The data is captured when the object is built, and Persist hands it to the subclass's
 * PersistData and returns that result.
 */
namespace RoutingEngine.Abstract
{
    abstract class DataPersistor<TData>
    {
        protected abstract bool PersistData(TData data);

        TData dataToPersist { get; set; }

        public DataPersistor(TData data)
        {
            dataToPersist = data;
        }

        public bool Persist()
        {
            return PersistData(dataToPersist);
        }
    }
}
