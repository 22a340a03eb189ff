/*
 * Base for delivery mechanisms: Persist hands the transformed strings to the subclass's
 * PersistData, logs completion and returns its result. The string given to the second constructor
 * is not stored.
 */
using System.Collections.Generic;
using DorraNia.RoutingEngine.Interface;

namespace DorraNia.RoutingEngine.Abstract
{
    public abstract class PersistMechanism
    {
        protected abstract bool PersistData(IEnumerable<string> data);
        public PersistMechanism()
        {
        }
        public PersistMechanism(string config)
        {

        }

        protected internal Ilogger Logger { get; set; }

        public bool Persist(IEnumerable<string> data)
        {

            var rtn = PersistData(data);
            Logger?.WriteInformation("Persistance complete");
            return rtn;


        }
    }
}
