using RoutingEngine.Concerete;
using System;

namespace RoutingEngine.Abstract
{
    public abstract class DataValidator<TData>
    {
        protected abstract bool ValidateData(TData data);

        TData dataToValidate { get; set; }

        /// <summary>
        /// The validated data is fixed at construction, not taken from the message being routed.
        /// </summary>
        public DataValidator (TData data) 
        {
            dataToValidate = data;
        }

        /// <summary>
        /// A false result becomes a DataValidationException carrying the validated data.
        /// </summary>
        public void Validate()
        {
            var res = ValidateData(dataToValidate);
            if (res == false)
                throw new DataValidationException<TData>(dataToValidate, "Validate Exception");
        }
    }
}
