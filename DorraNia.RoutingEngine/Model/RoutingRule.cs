/*
 * Groups what the engine needs for one kind of packet: an identifier deciding whether the rule
 * applies, a validator, and the destinations it delivers to.
 */
using System.Collections.Generic;
using DorraNia.RoutingEngine.Abstract;

namespace DorraNia.RoutingEngine.Model
{
    public class RoutingRule
    {
        #region Constructor
        public RoutingRule()
        {
            // Starts empty rather than null, so ExecuteRule can loop over it.
            Destinations = new List<RoutingDestination>();
        }
        #endregion Constructor

        #region Public properties
        public int RuleId { get; set; }
        public string RuleDescription { get; set; }
        public DataPacketIdentifier IdentifierInstance { get; set; }
        public DataValidator ValidatorInstance { get; set; }
        public List<RoutingDestination> Destinations { get; set; }
        #endregion Public properties
    }
}
