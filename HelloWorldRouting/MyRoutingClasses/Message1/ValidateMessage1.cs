/*
 * Accepts a packet only when its content splits into exactly five comma-separated fields; null
 * content throws when Split is called.
 */
using System;
using DorraNia.RoutingEngine.Concerete;
using DorraNia.RoutingEngine.Abstract;

namespace HelloWorldRouting.MyRoutingClasses.Message1
{
    public class ValidateMessage1 : DataValidator
    {
        protected override bool ValidateData(DataPacket data)
        {      
            string[] parts = data.Content.Split(",");
            return parts.Length == 5;
        }
    }
}
