/*
 * Base for content transformers: Transform logs the concrete type when a logger is set and returns
 * whatever TransformData yields, turning one packet's content into strings for delivery.
 */
using System.Collections.Generic;
using DorraNia.RoutingEngine.Interface;

namespace DorraNia.RoutingEngine.Abstract
{
    public abstract class DataTransformer
    {
        protected abstract IEnumerable<string> TransformData(string data);

        public DataTransformer()
        {
        }

        protected internal Ilogger Logger { get; set; }

        public IEnumerable<string> Transform(string data)
        {
            Logger?.WriteInformation("Transforming data using " + this.GetType().ToString());
            return TransformData(data);
        }
    }
}
