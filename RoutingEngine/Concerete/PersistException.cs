using System;

namespace RoutingEngine.Concerete
{
    /// <summary>
    /// Thrown when storing a message, or sending it to a destination, fails; Data holds the message.
    /// </summary>
    public class PersistException<TData> : Exception
    {
        public TData Data { get; set; }

        public PersistException (TData Data, string message) : base (message)
        {
            this.Data = Data;
        }

    }
}
