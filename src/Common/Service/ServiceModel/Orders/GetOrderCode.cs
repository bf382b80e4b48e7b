/*
 * Defines a request with no data whose response returns one order code as a string, or an
 * exception and code.
 */
using System;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Orders
{
    /// <summary>
    /// Request for the next order code.
    /// </summary>
    [Serializable]
    public class GetOrderCodeRequest : IReturn<GetOrderCodeResponse>
    {
        /// <summary>
        /// Carries no fields; the request type alone selects the operation.
        /// </summary>
        public GetOrderCodeRequest()
        {
        }
    }


    [Serializable]
    public class GetOrderCodeResponse : ResponseModel
    {
        /// <summary>
        /// A null string sets the success flag false, and any non-null string sets it true.
        /// </summary>
        public GetOrderCodeResponse(string orderCode)
            : base(orderCode != null)
        {
            OrderCode = orderCode;
        }

        public GetOrderCodeResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public string OrderCode { get; set; }
    }
}
