/*
 * Matches a packet to a routing rule when its content contains the compare target, ignoring case;
 * null or empty content never matches, and a match is logged through the optional logger.
 */
using System;
using DorraNia.RoutingEngine.Abstract;
using DorraNia.RoutingEngine.Concerete;

namespace HelloWorldRouting.MyRoutingClasses.Message1
{
    public class IdentifyMessage1RuleByContent : DataPacketIdentifier
    {
        public IdentifyMessage1RuleByContent(string compareTarget) : base(compareTarget)
        {
        }

        protected override bool ContentIdentified(DataPacket data)
        {
            bool rslt = false;
            if (string.IsNullOrEmpty(data.Content))
            {
                return false;
            }

            // A null target yields false; otherwise "ABC123" matches target "123" because both
            // sides are lowercased before the substring test.
            if (this.compareTarget != null)
            {
                rslt = data.Content.ToLowerInvariant().Contains(this.compareTarget.ToLowerInvariant());
            }
            if (rslt)
            {
                Logger?.WriteInformation("Identified by custom content match.");
            }
            return rslt;
        }      
    }
}
