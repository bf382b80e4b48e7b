/*
 * Lists table devices matching a RestaurantTableDevicesFilter, which the table device count
 * request also uses; the response stores the returned array and sets a true flag when it is
 * non-null.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for the list of restaurant table devices that match a filter.
    /// </summary>
    [Serializable]
    public class GetRestaurantTableDevicesRequest : IReturn<GetRestaurantTableDevicesResponse>
    {
        public GetRestaurantTableDevicesRequest(RestaurantTableDevicesFilter filter)
        {
            Filter = filter;
        }
        public RestaurantTableDevicesFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantTableDevicesResponse : ResponseModel
    {
        /// <summary>
        /// Empty results still pass because only null is rejected: zero devices gives true, null
        /// gives false.
        /// </summary>
        public GetRestaurantTableDevicesResponse(RestaurantTableDeviceModel[] models)
            : base(models != null)
        {
            RestaurantTableDeviceModels = models;
        }

        public GetRestaurantTableDevicesResponse(Exception ex, int code)
            : base(ex, code)
        { }

        /// <summary>
        /// Null after the exception constructor; an array, possibly empty, after the other one.
        /// </summary>
        public RestaurantTableDeviceModel[] RestaurantTableDeviceModels { get; set; }
    }
}
