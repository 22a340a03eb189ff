/*
 * Matches a packet when its source URI equals the configured target URI, ignoring case; a packet
 * without a source never matches.
 */
using System;
using DorraNia.RoutingEngine.Abstract;
using DorraNia.RoutingEngine.Concerete;

namespace HelloWorldRouting.MyRoutingClasses.Message2
{
    public class IdentifyBySource : DataPacketIdentifier
    {
        public IdentifyBySource(string Source):base(Source)
        {

        }

        protected override bool ContentIdentified(DataPacket data)
        {
            if(data.Source == null)
            {
                return false;
            }
            var response = data.Source.ToString().ToLowerInvariant() == new Uri(compareTarget).ToString().ToLowerInvariant();
            if (response)
            {
                Logger?.WriteInformation("Identified by source");
            }
            return response;
        }
    }
}
