/*
 * An exception that carries the data that could not be identified, set by its constructor along
 * with the message.
 */
using System;

namespace RoutingEngine.Concerete
{
    public class DataIdentificationException<TData> : Exception
    {
        public TData Data { get; set; }

        public DataIdentificationException(TData Data, string message) : base(message) 
        {
            this.Data = Data;
        }
    }
}
