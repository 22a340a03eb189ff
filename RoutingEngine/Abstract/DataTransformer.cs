using System.Collections.Generic;

namespace RoutingEngine.Abstract
{
    public abstract class DataTransformer
    {
        /// <summary>
        /// The identifier argument is accepted but not stored.
        /// </summary>
        public DataTransformer(int dataIdentifier)
        {
        }

        /// <summary>
        /// Data transformation takes one data as it's input and deliver one or many forms of data as its output.
        /// its OK to have no output, one output, many outputs, or ... anything in between.
        /// </summary>
        public abstract IEnumerable<string> Transform(string data);
    }
}
