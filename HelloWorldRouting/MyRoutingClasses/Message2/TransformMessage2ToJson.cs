/*
 * Uses the same key=value formatting as the comma version but reads five pipe-separated fields, so
 * it fits the content ValidateMessage2 accepts.
 */
using System;
using System.Collections.Generic;
using DorraNia.RoutingEngine.Abstract;

namespace HelloWorldRouting.MyRoutingClasses.Message2
{
    public class TransformMessage2ToJson : DataTransformer
    {
        protected override IEnumerable<string> TransformData(string data)
        {
            Logger?.WriteInformation("Data to transform: " + data);

            var parts = data.Split("|");
            // Fewer than five fields throws IndexOutOfRangeException; "234|Hello
            // World|Alex|Sam|Doe" yields "{id=234, title=Hello World, ...}" once the braces below
            // are added.
            var json = string.Format("id={0}, title={1}, Name={2}, MiddleName={3}, Surname={4}", parts[0], parts[1], parts[2], parts[3], parts[4]);
            json = "{" + json + "}";
            Logger?.WriteInformation("Transformed data: " );
            Logger?.WriteInformation(json);

            var rslt = new List<string>();
            rslt.Add(json);
            return rslt;       
        }
    }
}
