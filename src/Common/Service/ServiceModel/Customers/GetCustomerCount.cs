/*
 * Counts the CustomerModel entries that match a CustomersFilter, the same filter type that
 * GetCustomersRequest uses.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Customers
{
    /// <summary>
    /// Request for the number of customers that match a filter.
    /// </summary>
    [Serializable]
    public class GetCustomerCountRequest : IReturn<GetCustomerCountResponse>
    {
        public GetCustomerCountRequest(CustomersFilter filter)
        {
            Filter = filter;
        }
        public CustomersFilter Filter { get; set; }
    }


    [Serializable]
    public class GetCustomerCountResponse : ResponseModel
    {
        /// <summary>
        /// For example, null passes false and stores 0, and 15 passes true and stores 15, so Count
        /// alone cannot show a failure.
        /// </summary>
        public GetCustomerCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        /// <summary>
        /// Count keeps its default of 0 here.
        /// </summary>
        public GetCustomerCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
