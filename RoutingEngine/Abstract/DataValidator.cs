/*
 * Wraps a subclass's boolean check: Validate throws DataValidationException holding the data when
 * ValidateData returns false, and otherwise returns.
 */
using RoutingEngine.Concerete;
using System;

namespace RoutingEngine.Abstract
{
    public abstract class DataValidator<TData>
    {
        protected abstract bool ValidateData(TData data);

        public DataValidator () 
        {
        }

        public void Validate(TData data)
        {
            if (!ValidateData(data))
                throw new DataValidationException<TData>(data, "Validate Exception");
        }
    }
}
