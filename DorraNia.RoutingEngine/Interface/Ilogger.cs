/*
 * Logging sink with three severity levels, each call taking one line.
 */
namespace DorraNia.RoutingEngine.Interface
{
    public interface Ilogger
    {
        void WriteError(string line);
        void WriteAlert(string line);
        void WriteInformation(string line);
    }
}
