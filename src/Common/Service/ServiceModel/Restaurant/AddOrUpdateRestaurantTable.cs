/*
 * Creates or saves one restaurant table. The request carries a RestaurantTableModel, and the
 * response returns the resulting model. The flag given to ResponseModel depends on whether that
 * model is present; otherwise the response carries an exception with a code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that carries one restaurant table to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateRestaurantTableRequest : IReturn<AddOrUpdateRestaurantTableResponse>
    {
        public AddOrUpdateRestaurantTableRequest(RestaurantTableModel model)
        {
            RestaurantTableModel = model;
        }
        /// <summary>
        /// RestaurantTableModel is also what the on-the-fly table response returns, so both paths
        /// yield the same table shape.
        /// </summary>
        public RestaurantTableModel RestaurantTableModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class AddOrUpdateRestaurantTableResponse : ResponseModel
    {
        /// <summary>
        /// The base flag is model != null, and the model is kept as given.
        /// </summary>
        public AddOrUpdateRestaurantTableResponse(RestaurantTableModel model)
            : base(model != null)
        {
            RestaurantTableModel = model;
        }

        /// <summary>
        /// Failure path; RestaurantTableModel stays null.
        /// </summary>
        public AddOrUpdateRestaurantTableResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantTableModel RestaurantTableModel { get; set; }
    }
}
