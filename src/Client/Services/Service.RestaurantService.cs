/*
 * Client-side wrappers that send restaurant requests to a remote service. They cover hall
 * decorations, hall layout resets, table merges, printers, table orders and payments, and waiter,
 * kitchen, table and totem devices. Each method builds a request from its arguments, or takes a
 * ready-made one, and posts it through the EncryptedClient held by the _service field that this
 * partial Service class shares with its other parts. It then returns the typed response whole or
 * unwraps one property from it. Each method catches any exception, passes it to Logger.Error and
 * returns a fallback instead of rethrowing, so callers must check the returned value to detect a
 * failed call.
 */
using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.Restaurant.Request;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;
using System;

namespace Client.Services
{
    public partial class Service
    {
        /// <summary>
        /// Returns the decoration model deserialized from the reply, which is a separate object
        /// from the argument. A caller that needs the stored state should keep the returned
        /// instance. Null means the call failed and was logged.
        /// </summary>
        public RestaurantHallDecorationModel AddOrUpdateRestaurantHallDecoration(RestaurantHallDecorationModel model)
        {
            try
            {
                var response = _service.EncryptedClient.Post<AddOrUpdateRestaurantHallDecorationResponse>(new AddOrUpdateRestaurantHallDecorationRequest(model));
                // If the reply comes back null, this property access throws a
                // NullReferenceException inside the try. The catch below then logs it like a
                // transport failure and returns the same null.
                return response.RestaurantHallDecorationModel;
            }
            catch (Exception ex)
            {
                // The exception stops here, so a network or server error never reaches the caller.
                // The logged entry and the null return are the only traces of it.
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Deletes all the given decorations in a single request and returns the server's Result
        /// flag. False covers both a refusal in the reply and a thrown exception, so the two cannot
        /// be told apart from the return value.
        /// </summary>
        public bool DeleteRestaurantHallDecorations(RestaurantHallDecorationModel[] models)
        {
            try
            {
                var response = _service.EncryptedClient.Post<DeleteRestaurantHallDecorationsResponse>(new DeleteRestaurantHallDecorationsRequest(models));
                return response.Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the full response rather than one field, so the caller can read everything the
        /// reset reply carries. A failure yields null rather than a response holding the error.
        /// </summary>
        public ResetRestaurantHallLayoutResponse ResetRestaurantHallLayout(long hallId)
        {
            try
            {
                var response = _service.EncryptedClient.Post<ResetRestaurantHallLayoutResponse>(new ResetRestaurantHallLayoutRequest(hallId));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Sends the ids of the tables to merge, together with the model for the resulting group,
        /// in one request. The whole response comes back, or null after a logged exception.
        /// </summary>
        public MergeRestaurantTablesResponse MergeRestaurantTables(long[] tableIds, RestaurantTableModel groupModel)
        {
            try
            {
                var response = _service.EncryptedClient.Post<MergeRestaurantTablesResponse>(new MergeRestaurantTablesRequest(tableIds, groupModel));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the printer models the server selects for the filter. On failure the result is
        /// null rather than an empty array, so code that iterates the result must guard against
        /// null.
        /// </summary>
        public RestaurantPrinterModel[] GetRestaurantPrinters(RestaurantPrintersFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post<GetRestaurantPrintersResponse>(new GetRestaurantPrintersRequest(filter));
                return response.RestaurantPrinterModels;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Fetches one printer by id. Null comes back both when the call throws and when the reply
        /// carries no printer model, so null alone does not show that the id is absent.
        /// </summary>
        public RestaurantPrinterModel GetRestaurantPrinter(long id)
        {
            try
            {
                var response = _service.EncryptedClient.Post<GetRestaurantPrinterResponse>(new GetRestaurantPrinterRequest(id));
                return response.RestaurantPrinterModel;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns how many printers match the filter. A failed call also yields 0, the same value
        /// as an empty match, so paging or "no results" logic cannot tell an error from an empty
        /// list by this value.
        /// </summary>
        public int GetRestaurantPrintersCount(RestaurantPrintersFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post<GetRestaurantPrintersCountResponse>(new GetRestaurantPrintersCountRequest(filter));
                return response.Count;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// Follows the same pattern as the decoration upsert. The printer model returned is the one
        /// from the reply, and null means the call failed.
        /// </summary>
        public RestaurantPrinterModel AddOrUpdateRestaurantPrinter(RestaurantPrinterModel model)
        {
            try
            {
                var response = _service.EncryptedClient.Post<AddOrUpdateRestaurantPrinterResponse>(new AddOrUpdateRestaurantPrinterRequest(model));
                return response.RestaurantPrinterModel;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Deletes the given printers in one request. False stands for either a negative Result
        /// from the server or an exception caught and logged here.
        /// </summary>
        public bool DeleteRestaurantPrinters(RestaurantPrinterModel[] models)
        {
            try
            {
                var response = _service.EncryptedClient.Post<DeleteRestaurantPrintersResponse>(new DeleteRestaurantPrintersRequest(models));
                return response.Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Opens an order on a table. Covers is nullable and is forwarded as given, and createdBy
        /// is null when omitted. The whole response is returned, or null after a logged exception.
        /// </summary>
        public OpenRestaurantTableOrderResponse OpenRestaurantTableOrder(long tableId, int? covers, string createdBy = null)
        {
            try
            {
                var response = _service.EncryptedClient.Post<OpenRestaurantTableOrderResponse>(new OpenRestaurantTableOrderRequest(tableId, covers, createdBy));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Unlike most methods here, a failure does not produce null. The catch builds a
        /// CloseRestaurantOrderResponse from the exception, so the caller receives an object and
        /// must inspect it for the error.
        /// </summary>
        public CloseRestaurantOrderResponse CloseRestaurantOrder(long orderId, double additionalDiscount, string createdBy = null)
        {
            try
            {
                // additionalDiscount is forwarded unchanged. No range check happens on this side,
                // so any value, negative included, reaches the server as passed.
                var response = _service.EncryptedClient.Post<CloseRestaurantOrderResponse>(new CloseRestaurantOrderRequest(orderId, additionalDiscount, createdBy));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // Wrapping the exception in a response keeps the return type uniform for callers
                // that read error details from the response object.
                return new CloseRestaurantOrderResponse(ex);
            }
        }

        /// <summary>
        /// Takes a fully built request instead of separate arguments and posts it as is, so the
        /// caller must fill in its fields. The reply is returned whole, or null on failure.
        /// </summary>
        public SplitPaymentResponse SplitPayment(SplitPaymentRequest request)
        {
            try
            {
                var response = _service.EncryptedClient.Post<SplitPaymentResponse>(request);
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Posts the caller's prebuilt rectification request unchanged. Like SplitPayment, it
        /// returns the whole response or null after logging.
        /// </summary>
        public PrintRestaurantOrderRectificationResponse PrintRestaurantOrderRectification(PrintRestaurantOrderRectificationRequest request)
        {
            try
            {
                var response = _service.EncryptedClient.Post<PrintRestaurantOrderRectificationResponse>(request);
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Posts the caller's prebuilt request to send an order to the kitchen. Null on return
        /// means an exception was caught and logged, not that the server rejected the request.
        /// </summary>
        public SendRestaurantOrderToKitchenResponse SendRestaurantOrderToKitchen(SendRestaurantOrderToKitchenRequest request)
        {
            try
            {
                var response = _service.EncryptedClient.Post<SendRestaurantOrderToKitchenResponse>(request);
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Asks for the rows listed in rowIds of the given order to be printed again. The array and
        /// createdBy are passed through unchanged, so an empty or null array reaches the server as
        /// given.
        /// </summary>
        public ReprintRestaurantOrderResponse ReprintRestaurantOrder(long orderId, long[] rowIds, string createdBy)
        {
            try
            {
                var response = _service.EncryptedClient.Post<ReprintRestaurantOrderResponse>(new ReprintRestaurantOrderRequest(orderId, rowIds, createdBy));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the payment models the server selects for the filter, or null after a logged
        /// failure.
        /// </summary>
        public RestaurantOrderPaymentModel[] GetRestaurantOrderPayments(RestaurantOrderPaymentsFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post<GetRestaurantOrderPaymentsResponse>(new GetRestaurantOrderPaymentsRequest(filter));
                return response.RestaurantOrderPaymentModels;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the waiter devices matching the filter. It mirrors GetRestaurantPrinters,
        /// including the null fallback.
        /// </summary>
        public RestaurantWaiterDeviceModel[] GetRestaurantWaiterDevices(RestaurantWaiterDevicesFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post<GetRestaurantWaiterDevicesResponse>(new GetRestaurantWaiterDevicesRequest(filter));
                return response.RestaurantWaiterDeviceModels;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Fetches one waiter device by id. A missing model in the reply and a caught exception
        /// both yield null.
        /// </summary>
        public RestaurantWaiterDeviceModel GetRestaurantWaiterDevice(long id)
        {
            try
            {
                var response = _service.EncryptedClient.Post<GetRestaurantWaiterDeviceResponse>(new GetRestaurantWaiterDeviceRequest(id));
                return response.RestaurantWaiterDeviceModel;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Counts waiter devices matching the filter. As with the printer count, 0 is returned on
        /// failure too.
        /// </summary>
        public int GetRestaurantWaiterDevicesCount(RestaurantWaiterDevicesFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post<GetRestaurantWaiterDevicesCountResponse>(new GetRestaurantWaiterDevicesCountRequest(filter));
                return response.Count;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// Returns the whole response. On failure it returns a response built from the exception
        /// rather than null, as the kitchen and table device upserts and the order close do.
        /// </summary>
        public AddOrUpdateRestaurantWaiterDeviceResponse AddOrUpdateRestaurantWaiterDevice(RestaurantWaiterDeviceModel model)
        {
            try
            {
                var response = _service.EncryptedClient.Post<AddOrUpdateRestaurantWaiterDeviceResponse>(new AddOrUpdateRestaurantWaiterDeviceRequest(model));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // The caller distinguishes success from failure by inspecting this response, not
                // by checking for null.
                return new AddOrUpdateRestaurantWaiterDeviceResponse(ex);
            }
        }

        /// <summary>
        /// Deletes the given waiter devices in one request. False covers both a negative Result and
        /// a caught exception.
        /// </summary>
        public bool DeleteRestaurantWaiterDevices(RestaurantWaiterDeviceModel[] models)
        {
            try
            {
                var response = _service.EncryptedClient.Post<DeleteRestaurantWaiterDevicesResponse>(new DeleteRestaurantWaiterDevicesRequest(models));
                return response.Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the kitchen devices matching the filter, or null after a logged failure.
        /// </summary>
        public RestaurantKitchenDeviceModel[] GetRestaurantKitchenDevices(RestaurantKitchenDevicesFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post<GetRestaurantKitchenDevicesResponse>(new GetRestaurantKitchenDevicesRequest(filter));
                return response.RestaurantKitchenDeviceModels;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Fetches one kitchen device by id. Null means either no model in the reply or a caught
        /// exception.
        /// </summary>
        public RestaurantKitchenDeviceModel GetRestaurantKitchenDevice(long id)
        {
            try
            {
                var response = _service.EncryptedClient.Post<GetRestaurantKitchenDeviceResponse>(new GetRestaurantKitchenDeviceRequest(id));
                return response.RestaurantKitchenDeviceModel;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Counts kitchen devices matching the filter. Failure yields 0, the same as an empty
        /// match.
        /// </summary>
        public int GetRestaurantKitchenDevicesCount(RestaurantKitchenDevicesFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post<GetRestaurantKitchenDevicesCountResponse>(new GetRestaurantKitchenDevicesCountRequest(filter));
                return response.Count;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// Returns the whole upsert response. An exception is turned into a response built from it,
        /// so the caller checks that object for errors.
        /// </summary>
        public AddOrUpdateRestaurantKitchenDeviceResponse AddOrUpdateRestaurantKitchenDevice(RestaurantKitchenDeviceModel model)
        {
            try
            {
                var response = _service.EncryptedClient.Post<AddOrUpdateRestaurantKitchenDeviceResponse>(new AddOrUpdateRestaurantKitchenDeviceRequest(model));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new AddOrUpdateRestaurantKitchenDeviceResponse(ex);
            }
        }

        /// <summary>
        /// Deletes the given kitchen devices in one request. False after either a server refusal or
        /// a caught exception.
        /// </summary>
        public bool DeleteRestaurantKitchenDevices(RestaurantKitchenDeviceModel[] models)
        {
            try
            {
                var response = _service.EncryptedClient.Post<DeleteRestaurantKitchenDevicesResponse>(new DeleteRestaurantKitchenDevicesRequest(models));
                return response.Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the table devices matching the filter, or null after a logged failure.
        /// </summary>
        public RestaurantTableDeviceModel[] GetRestaurantTableDevices(RestaurantTableDevicesFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post<GetRestaurantTableDevicesResponse>(new GetRestaurantTableDevicesRequest(filter));
                return response.RestaurantTableDeviceModels;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Fetches one table device by id. Null means no model in the reply or a caught exception.
        /// </summary>
        public RestaurantTableDeviceModel GetRestaurantTableDevice(long id)
        {
            try
            {
                var response = _service.EncryptedClient.Post<GetRestaurantTableDeviceResponse>(new GetRestaurantTableDeviceRequest(id));
                return response.RestaurantTableDeviceModel;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Counts table devices matching the filter. A failed call also returns 0.
        /// </summary>
        public int GetRestaurantTableDevicesCount(RestaurantTableDevicesFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post<GetRestaurantTableDevicesCountResponse>(new GetRestaurantTableDevicesCountRequest(filter));
                return response.Count;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// Returns the whole upsert response, and on failure a response built from the exception
        /// instead of null.
        /// </summary>
        public AddOrUpdateRestaurantTableDeviceResponse AddOrUpdateRestaurantTableDevice(RestaurantTableDeviceModel model)
        {
            try
            {
                var response = _service.EncryptedClient.Post<AddOrUpdateRestaurantTableDeviceResponse>(new AddOrUpdateRestaurantTableDeviceRequest(model));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new AddOrUpdateRestaurantTableDeviceResponse(ex);
            }
        }

        /// <summary>
        /// Deletes the given table devices in one request. The returned flag is false on a negative
        /// Result or a caught exception.
        /// </summary>
        public bool DeleteRestaurantTableDevices(RestaurantTableDeviceModel[] models)
        {
            try
            {
                var response = _service.EncryptedClient.Post<DeleteRestaurantTableDevicesResponse>(new DeleteRestaurantTableDevicesRequest(models));
                return response.Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the totem devices matching the filter, or null after a logged failure.
        /// </summary>
        public RestaurantTotemDeviceModel[] GetRestaurantTotemDevices(RestaurantTotemDevicesFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post<GetRestaurantTotemDevicesResponse>(new GetRestaurantTotemDevicesRequest(filter));
                return response.RestaurantTotemDeviceModels;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Fetches one totem device by id. Null means no model in the reply or a caught exception.
        /// </summary>
        public RestaurantTotemDeviceModel GetRestaurantTotemDevice(long id)
        {
            try
            {
                var response = _service.EncryptedClient.Post<GetRestaurantTotemDeviceResponse>(new GetRestaurantTotemDeviceRequest(id));
                return response.RestaurantTotemDeviceModel;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Counts totem devices matching the filter. As with the other counts, 0 is returned both
        /// for no match and after a caught exception.
        /// </summary>
        public int GetRestaurantTotemDevicesCount(RestaurantTotemDevicesFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post<GetRestaurantTotemDevicesCountResponse>(new GetRestaurantTotemDevicesCountRequest(filter));
                return response.Count;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return 0;
            }
        }
    }
}
