/*
 * Splits the content on commas and returns each field as its own output string, logging every one.
 */
using System;
using System.Collections.Generic;
using DorraNia.RoutingEngine.Abstract;

namespace HelloWorldRouting.MyRoutingClasses.Message2
{
    public class TransformMessage2ToMultipleArguments : DataTransformer
    {
        protected override IEnumerable<string> TransformData(string data)
        {
            Logger?.WriteInformation("Data to transform: " + data);

            // Pipe-delimited text has no commas, so "234|Hello World" comes back as a single
            // element.
            var parts = data.Split(",");        
            Logger?.WriteInformation("Transformed data: " );
            foreach(var part in parts)
            {
                Logger?.WriteInformation(part);
            }

            return parts;       
        }
    }
}
