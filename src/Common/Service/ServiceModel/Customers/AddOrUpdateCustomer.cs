/*
 * Sends one CustomerModel to be created or saved and returns a CustomerModel; both classes share
 * one namespace, so IReturn needs no extra using.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Customers
{
    /// <summary>
    /// Request that carries one customer to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateCustomerRequest : IReturn<AddOrUpdateCustomerResponse>
    {
        public AddOrUpdateCustomerRequest(CustomerModel customerModel)
        {
            CustomerModel = customerModel;
        }
        public CustomerModel CustomerModel { get; set; }
    }


    [Serializable]
    public class AddOrUpdateCustomerResponse : ResponseModel
    {
        /// <summary>
        /// A null model passes false to ResponseModel; any non-null model passes true.
        /// </summary>
        public AddOrUpdateCustomerResponse(CustomerModel customerModel)
            : base(customerModel != null)
        {
            CustomerModel = customerModel;
        }

        /// <summary>
        /// CustomerModel stays null here.
        /// </summary>
        public AddOrUpdateCustomerResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public CustomerModel CustomerModel { get; set; }
    }
}
