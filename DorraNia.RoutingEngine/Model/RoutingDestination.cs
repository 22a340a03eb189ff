/*
 * Pairs one transformer with one delivery mechanism; the engine transforms a packet's content,
 * then delivers the result.
 */
using DorraNia.RoutingEngine.Abstract;

namespace DorraNia.RoutingEngine.Model
{
    public class RoutingDestination
    {
        public RoutingDestination()
        {
        }

        public DataTransformer TransformerInstance { get; set; }
        public PersistMechanism DeliveryMechanismInstance { get; set; }
    }
}
