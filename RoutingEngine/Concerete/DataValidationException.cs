/*
 * An exception that carries the data that failed validation, set by its constructor along with the
 * message.
 */
using System;

namespace RoutingEngine.Concerete
{
    public class DataValidationException<TData> : Exception
    {
        public TData Data { get; set; }

        public DataValidationException(TData Data, string message) : base (message)
        {
            this.Data = Data;
        }
    }
}
