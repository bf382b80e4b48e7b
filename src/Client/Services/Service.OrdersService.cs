/*
 * Client wrappers for order operations and related item-reference lookups. Each method posts one
 * request through _service.EncryptedClient. Most return the full response, while GetOrdersCount,
 * GetOrderCode and both GetItemRef overloads return a single field of it. Failures are caught,
 * logged under the method name and mapped to null or 0. The exception is MargeOrders, which wraps
 * the exception in a response object, so its caller always receives a non-null result.
 */
using System;
using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.Items;
using Common.Service.ServiceModel.Items.Response;
using Common.Service.ServiceModel.Orders;
using ServiceStack;

namespace Client.Services
{
    public partial class Service
    {
        #region [Orders]
        public GetOrdersResponse GetOrders(OrdersFilter filter)
        {
            try
            {
                GetOrdersResponse res = _service.EncryptedClient.Post<GetOrdersResponse>(new GetOrdersRequest(filter));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetOrders));
                return null;
            }
        }

        public GetOrderResponse GetOrder(long orderId)
        {
            try
            {
                GetOrderResponse res = _service.EncryptedClient.Post<GetOrderResponse>(new GetOrderRequest(orderId));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetOrder));
                return null;
            }
        }

        /// <summary>
        /// Returns 0 both for an empty match and for a failed call.
        /// </summary>
        public int GetOrdersCount(OrdersFilter filter)
        {
            try
            {
                GetOrdersCountResponse res = _service.EncryptedClient.Post<GetOrdersCountResponse>(new GetOrdersCountRequest(filter));
                return res.Count;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetOrdersCount));
                return 0;
            }
        }

        public AddOrUpdateOrderResponse AddOrUpdateOrders(OrderModel orderModel)
        {
            try
            {
                AddOrUpdateOrderResponse res = _service.EncryptedClient.Post<AddOrUpdateOrderResponse>(new AddOrUpdateOrderRequest(orderModel));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(AddOrUpdateOrders));
                return null;
            }
        }

        public DeleteOrdersResponse DeleteOrders(OrderModel[] orderModels)
        {
            try
            {
                DeleteOrdersResponse res = _service.EncryptedClient.Post<DeleteOrdersResponse>(new DeleteOrdersRequest(orderModels));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(DeleteOrders));
                return null;
            }
        }
        /// <summary>
        /// The request carries no arguments; the code comes entirely from the server's reply. Null
        /// means the call threw.
        /// </summary>
        public string GetOrderCode()
        {
            try
            {
                GetOrderCodeResponse res = _service.EncryptedClient.Post<GetOrderCodeResponse>(new GetOrderCodeRequest());
                return res.OrderCode;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetOrderCode));
                return null;
            }
        }

        /// <summary>
        /// Looks up a reference by supplier id plus reference string. The overload below looks it
        /// up by its own id, and both read ItemRefModel from the same response type.
        /// </summary>
        public ItemReferenceModel GetItemRef(long suppId, string reference)
        {
            try
            {
                GetItemReferenceResponse res = _service.EncryptedClient.Post<GetItemReferenceResponse>(new GetItemReferenceRequest(suppId, reference));
                return res.ItemRefModel;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetItemRef));
                return null;
            }
        }
        public ItemReferenceModel GetItemRef(long referenceId)
        {
            try
            {
                GetItemReferenceResponse res = _service.EncryptedClient.Post<GetItemReferenceResponse>(new GetItemReferenceRequest(referenceId));
                return res.ItemRefModel;
            }
            catch (Exception ex)
            {
                // Both overloads log under the same nameof value, so the log entry alone does not
                // show which one failed.
                Logger.Error(ex, 1000, nameof(GetItemRef));
                return null;
            }
        }
        /// <summary>
        /// All five arguments are forwarded unchanged and in order. A null departmentId is passed
        /// on as null.
        /// </summary>
        public GetPreOrderResponse GetPreOrder(long supplierId, long warehouseId, bool loadPromo, bool loadMrp, long? departmentId)
        {
            try
            {
                GetPreOrderResponse res = _service.EncryptedClient.Post<GetPreOrderResponse>(new GetPreOrderRequest(supplierId, warehouseId,loadPromo,loadMrp, departmentId));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetPreOrder));
                return null;
            }
        }
        /// <summary>
        /// The ids are sent as one array in a single request.
        /// </summary>
        public MargeOrdersResponse MargeOrders(long[] orderModelsId)
        {
            try
            {
                MargeOrdersResponse res = _service.EncryptedClient.Post<MargeOrdersResponse>(new MargeOrdersRequest(orderModelsId));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(MargeOrders));
                // Instead of null, the caught exception goes into a new response together with 0,
                // so callers inspect that response rather than checking for null.
                return new MargeOrdersResponse(ex,0);
            }
        }
        #endregion [Orders]
    }
}
