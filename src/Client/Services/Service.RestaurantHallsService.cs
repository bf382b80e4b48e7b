/*
 * Wraps the server operations for restaurant halls, tables and hall decorations, each as one post
 * through the encrypted client in _service followed by extraction of one field from the typed
 * reply. Halls and tables follow the same pattern: list by filter, get by id, count,
 * add-or-update, and delete of an array. Failures are logged with Common.Helper.Logger and mapped
 * to null, 0 or false. The one exception is the on-the-fly table call, which returns a response
 * built from the caught exception instead of null.
 */
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.Restaurant.Request;
using Common.Service.ServiceModel.Restaurant.Response;
using System;

namespace Client.Services
{
	public partial class Service
    {
        public RestaurantHallModel[] GetRestaurantHalls(RestaurantHallsFilter filter)
        {
            try
            {
                GetRestaurantHallsResponse result = _service.EncryptedClient.Post(new GetRestaurantHallsRequest(filter));
                return result.RestaurantHallModels;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }
        public RestaurantHallModel GetRestaurantHall(long id)
        {
            try
            {
                // Null is returned both when the reply carries no model and when the post throws.
                GetRestaurantHallResponse result = _service.EncryptedClient.Post(new GetRestaurantHallRequest(id));
                return result.RestaurantHallModel;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }
        public int GetRestaurantHallsCount(RestaurantHallsFilter filter)
        {
            try
            {
                GetRestaurantHallsCountResponse result = _service.EncryptedClient.Post(new GetRestaurantHallsCountRequest(filter));
                return result.Count;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return 0;
            }
        }
        public RestaurantHallModel AddOrUpdateRestaurantHall(RestaurantHallModel model)
        {
            try
            {
                AddOrUpdateRestaurantHallResponse result = _service.EncryptedClient.Post(new AddOrUpdateRestaurantHallRequest(model));
                // The returned model comes from the server's reply rather than being the argument
                // passed in.
                return result.RestaurantHallModel;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }
        public bool DeleteRestaurantHalls(RestaurantHallModel[] models)
        {
            try
            {
                DeleteRestaurantHallsResponse result = _service.EncryptedClient.Post(new DeleteRestaurantHallsRequest(models));
                // The boolean is whatever the server reports for the whole array, and false also
                // stands for a caught exception.
                return result.Result;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return false;
            }
        }

        public RestaurantTableModel[] GetRestaurantTables(RestaurantTablesFilter filter)
        {
            try
            {
                GetRestaurantTablesResponse result = _service.EncryptedClient.Post(new GetRestaurantTablesRequest(filter));
                return result.RestaurantTableModels;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }
        public RestaurantTableModel GetRestaurantTable(long id)
        {
            try
            {
                GetRestaurantTableResponse result = _service.EncryptedClient.Post(new GetRestaurantTableRequest(id));
                return result.RestaurantTableModel;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }
        public int GetRestaurantTablesCount(RestaurantTablesFilter filter)
        {
            try
            {
                GetRestaurantTablesCountResponse result = _service.EncryptedClient.Post(new GetRestaurantTablesCountRequest(filter));
                return result.Count;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return 0;
            }
        }
        public RestaurantTableModel AddOrUpdateRestaurantTable(RestaurantTableModel model)
        {
            try
            {
                AddOrUpdateRestaurantTableResponse result = _service.EncryptedClient.Post(new AddOrUpdateRestaurantTableRequest(model));
                // As with halls, the caller gets the table model from the reply, and null means
                // the reply had none or the post threw.
                return result.RestaurantTableModel;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// Creates a table from loose values rather than a model: hallId may be null, createdBy
        /// defaults to null when omitted, and all values are forwarded unchanged.
        /// </summary>
        public AddRestaurantTableOnTheFlyResponse AddRestaurantTableOnTheFly(long? hallId, string table, int seats, bool onlyForThisService, string createdBy = null)
        {
            try
            {
                // The response is returned directly with no field extracted, so the caller
                // inspects it for the outcome.
                return _service.EncryptedClient.Post(new AddRestaurantTableOnTheFlyRequest(hallId, table, seats, onlyForThisService, createdBy));
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                // Instead of null, the caller receives a response built from the exception, so the
                // failure path of this method never yields null.
                return new AddRestaurantTableOnTheFlyResponse(ex);
            }
        }

        public bool DeleteRestaurantTables(RestaurantTableModel[] models)
        {
            try
            {
                DeleteRestaurantTablesResponse result = _service.EncryptedClient.Post(new DeleteRestaurantTablesRequest(models));
                // A false result covers both a false reply from the server and a caught exception,
                // and only the log tells them apart.
                return result.Result;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return false;
            }
        }

        public RestaurantHallDecorationModel[] GetRestaurantHallDecorations(RestaurantHallDecorationsFilter filter)
        {
            try
            {
                GetRestaurantHallDecorationsResponse result = _service.EncryptedClient.Post(new GetRestaurantHallDecorationsRequest(filter));
                // Null comes back when the post throws or when the reply has no array.
                return result.RestaurantHallDecorationModels;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }
    }
}
