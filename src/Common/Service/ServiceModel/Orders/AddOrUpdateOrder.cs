/*
 * Defines the create-or-save exchange for one order. The request wraps an OrderModel. The response
 * returns the resulting OrderModel, or an exception and code when the call fails.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Orders
{
    /// <summary>
    /// Request that carries one order to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateOrderRequest : IReturn<AddOrUpdateOrderResponse>
    {
        public AddOrUpdateOrderRequest(OrderModel orderModel)
        {
            OrderModel = orderModel;
        }
        public OrderModel OrderModel { get; set; }
    }


    [Serializable]
    public class AddOrUpdateOrderResponse : ResponseModel
    {
        /// <summary>
        /// The success flag is true only for a non-null model. A null model leaves OrderModel null
        /// and the flag false.
        /// </summary>
        public AddOrUpdateOrderResponse(OrderModel currModel)
            : base(currModel != null)
        {
            OrderModel = currModel;
        }

        public AddOrUpdateOrderResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public OrderModel OrderModel { get; set; }
    }
}
