/*
 * Declares the packet the engine routes, a source URI plus string content, and three message-only
 * exceptions thrown when identification, validation or storage of a packet fails.
 */
using System;

namespace DorraNia.RoutingEngine.Concerete
{
    public class DataIdentificationException : Exception
    {
        public DataIdentificationException(string message) : base(message)
        {
        }
    }

    public class DataPacket
    {
        public DataPacket()
        {
        }

        public Uri Source { get; set; }
        public string Content { get; set; }
    }

    public class DataValidationException : Exception
    {
        public DataValidationException(string message) : base(message)
        {
        }
    }

    public class PersistException : Exception
    {
        public PersistException(string message) : base(message)
        {
        }
    }
}
