/*
 * Sends a CustomersFilter and returns the matching CustomerModel array, with success read from
 * whether the array is non-null.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Customers
{
    /// <summary>
    /// Request for the list of customers that match a filter.
    /// </summary>
    [Serializable]
    public class GetCustomersRequest : IReturn<GetCustomersResponse>
    {
        public GetCustomersRequest(CustomersFilter filter)
        {
            Filter = filter;
        }
        public CustomersFilter Filter { get; set; }
    }


    [Serializable]
    public class GetCustomersResponse : ResponseModel
    {
        /// <summary>
        /// Only null passes false; an empty array is a successful reply with no entries.
        /// </summary>
        public GetCustomersResponse(CustomerModel[] customerModels)
            : base(customerModels != null)
        {
            CustomerModels = customerModels;
        }

        /// <summary>
        /// Leaves CustomerModels null.
        /// </summary>
        public GetCustomersResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public CustomerModel[] CustomerModels { get; set; }
    }
}
