/*
 * A rule ties an id to an identifier and a validator for string messages. Each destination pairs a
 * transformer with a transfer, and the engine transforms then sends for each destination.
 */
using RoutingEngine.Abstract;
using System.Collections.Generic;

namespace RoutingEngine.Model
{
    public class RoutingRule
    {
        public int Id { get; set; }
        public DataIdentifier<string> identifier { get; set; }
        public DataValidator<string> validator { get; set; }

        public IEnumerable<RuleDestination> destinations { get; set; }
    }

    public class RuleDestination
    {
        public DataTransformer Transformer { get; set; }
        public DataTransfer Transfer { get; set; }
    }
}
