/*
 * Declares a class with a parameterless constructor and no other members.
 */
namespace DorraNia.RoutingEngine.Persisters
{
    public class CallRestService
    {
        public CallRestService()
        {
        }
    }
}
