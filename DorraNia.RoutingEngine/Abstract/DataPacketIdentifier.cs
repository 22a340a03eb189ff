/*
 * Base for rule matchers: subclasses implement ContentIdentified, and callers go through Identify,
 * which logs before and after the check when a logger is set. The optional compareTarget string is
 * what a subclass matches a packet against.
 */
using DorraNia.RoutingEngine.Concerete;
using DorraNia.RoutingEngine.Interface;

namespace DorraNia.RoutingEngine.Abstract
{
    public abstract class DataPacketIdentifier
    {
        protected abstract bool ContentIdentified(DataPacket data);

        #region Constructor
        public DataPacketIdentifier()
        {
            compareTarget = null;
        }

        public DataPacketIdentifier(string compareTarget)
        {
            this.compareTarget = compareTarget;
        }
        #endregion Constructor

        #region Public method
        public bool Identify(DataPacket data)
        {
            Logger?.WriteInformation("Identifying data");
            var identified = ContentIdentified(data);
            // The type name is appended with no separator, so the message reads "Data identified"
            // followed directly by the full type name.
            Logger?.WriteInformation("Data identified" + this.GetType());
            return identified;
        }
        #endregion Public method
        #region Protected properties
        protected string compareTarget { get; set; }
        protected internal Ilogger Logger { get; set; }
        #endregion Protected properties
    }
}
