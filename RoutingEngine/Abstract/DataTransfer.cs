/*
 * Subclasses send transformed outputs tagged with a rule id and report success.
 */
using System.Collections.Generic;

namespace RoutingEngine.Abstract
{
    public abstract class DataTransfer
    {
        public abstract bool Send(int dataIdentifier, IEnumerable<string> data);
    }
}
