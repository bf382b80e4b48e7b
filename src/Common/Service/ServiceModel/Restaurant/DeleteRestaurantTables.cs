/*
 * Request and response pair for deleting restaurant tables as a batch; IReturn declares which
 * response type a ServiceStack client receives, and the response is built from a flag or from an
 * exception and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that carries the restaurant tables to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteRestaurantTablesRequest : IReturn<DeleteRestaurantTablesResponse>
    {
        public DeleteRestaurantTablesRequest(RestaurantTableModel[] models)
        {
            RestaurantTableModels = models;
        }
        public RestaurantTableModel[] RestaurantTableModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class DeleteRestaurantTablesResponse : ResponseModel
    {
        public DeleteRestaurantTablesResponse(bool res)
            : base(res)
        {
        }

        /// <summary>
        /// Forwards the exception and code to ResponseModel; this type adds no fields of its own.
        /// </summary>
        public DeleteRestaurantTablesResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
