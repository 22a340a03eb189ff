/*
 * Accepts a packet only when its content splits into exactly five pipe-separated fields; null
 * content throws on Split.
 */
using System;
using DorraNia.RoutingEngine.Concerete;
using DorraNia.RoutingEngine.Abstract;

namespace HelloWorldRouting.MyRoutingClasses.Message2
{
    public class ValidateMessage2 : DataValidator
    {
    
        protected override bool ValidateData(DataPacket data)
        {      
            var parts = data.Content.Split("|");
            return parts.Length == 5;
        }
    }
}
