/*
 * Saves and deletes restaurant totem device records by posting requests to the server. A failed
 * save returns a response built from the exception, while a failed delete is logged and reported
 * as false.
 */
namespace Client.Services
{
    using System;

    partial class Service
    {
        public Common.Service.ServiceModel.Restaurant.Response.AddOrUpdateRestaurantTotemDeviceResponse AddOrUpdateRestaurantTotemDevice(Common.Model.RestaurantTotemDeviceModel model)
        {
            try
            {
                return _service.EncryptedClient.Post(new Common.Service.ServiceModel.Restaurant.Request.AddOrUpdateRestaurantTotemDeviceRequest(model));
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return new Common.Service.ServiceModel.Restaurant.Response.AddOrUpdateRestaurantTotemDeviceResponse(ex);
            }
        }

        /// <summary>
        /// All given models are sent in one delete request; the method reports only the response's
        /// Result, so false also covers any exception.
        /// </summary>
        public bool DeleteRestaurantTotemDevices(Common.Model.RestaurantTotemDeviceModel[] models)
        {
            try
            {
                var resp = _service.EncryptedClient.Post(new Common.Service.ServiceModel.Restaurant.Request.DeleteRestaurantTotemDevicesRequest(models));
                return resp.Result;
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return false;
            }
        }

    }
}
