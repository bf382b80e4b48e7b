/*
 * Sends an array of CustomerModel entries for deletion and returns only the flag passed to
 * ResponseModel.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Customers
{
    /// <summary>
    /// Request that carries the customers to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteCustomersRequest : IReturn<DeleteCustomersResponse>
    {
        /// <summary>
        /// Stored as given; null and empty arrays reach the service unchanged.
        /// </summary>
        public DeleteCustomersRequest(CustomerModel[] customerModels)
        {
            CustomerModels = customerModels;
        }
        public CustomerModel[] CustomerModels { get; set; }
    }


    [Serializable]
    public class DeleteCustomersResponse : ResponseModel
    {
        /// <summary>
        /// No count of deleted entries comes back.
        /// </summary>
        public DeleteCustomersResponse(bool res)
            : base(res)
        {
        }

        public DeleteCustomersResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
