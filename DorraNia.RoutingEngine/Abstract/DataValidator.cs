/*
 * Base for packet validators: Validate turns a false result from ValidateData into a
 * DataValidationException after logging an error, so callers learn of invalid data only through
 * that exception.
 */
using DorraNia.RoutingEngine.Concerete;
using DorraNia.RoutingEngine.Interface;

namespace DorraNia.RoutingEngine.Abstract
{
    public abstract class DataValidator
    {
        protected abstract bool ValidateData(DataPacket data);

        public DataValidator()
        {

        }

        protected internal Ilogger Logger { get; set; }

        public void Validate(DataPacket data)
        {
            if (!ValidateData(data))
            {
                Logger?.WriteError("validation did not successfull");
                throw new DataValidationException("Validate Exception");
            }
            Logger?.WriteInformation("Data valid");
        }
    }
}
