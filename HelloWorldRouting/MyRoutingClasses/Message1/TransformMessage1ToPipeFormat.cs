/*
 * Converts a comma-delimited record into a pipe-delimited one by swapping every comma for a pipe,
 * logs the input and result, and returns a one-item sequence.
 */
using System;
using System.Collections.Generic;
using DorraNia.RoutingEngine.Abstract;

namespace HelloWorldRouting.MyRoutingClasses.Message1
{
    public class TransformMessage1ToPipeFormat : DataTransformer
    {
        protected override IEnumerable<string> TransformData(string data)
        {
            var rslt = new List<string>();
            Logger?.WriteInformation("Data to transform: '" + data + "'");

            // The field count isn't checked, so "123,Hello World" gives "123|Hello World", and
            // text without commas passes through unchanged.
            var transformedData = data.Replace(",", "|");            
            rslt.Add(transformedData);

            Logger?.WriteInformation("Transformed data: " );

            foreach(var line in rslt)
            {
                Logger?.WriteInformation(line);
            }
            return rslt;       
        }
    }
}
