/*
 * Sale-promotion client calls: list, count, delete and save promotions, take a new promotion code
 * from a numeration, and load the items a promotion can refer to. Every request goes through
 * _service.EncryptedClient.Post, and exceptions are logged with Logger.DebugError rather than
 * Logger.Error. List and save return a response object, built from the exception on failure. The
 * other calls fall back to 0, false, an empty string or null.
 */
using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.Numerations.Request;
using Common.Service.ServiceModel.Numerations.Response;
using Common.Service.ServiceModel.Rates;
using Common.Service.ServiceModel.SellPromo.Request;
using Common.Service.ServiceModel.SellPromo.Response;
using ServiceStack;
using System;
using System.Linq;

namespace Client.Services
{
    partial class Service
    {
        public GetSellPromoResponse GetSellPromos(SellPromoFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetSellPromoRequest(filter));
                return response;
            }
            catch (Exception e)
            {
                Logger.DebugError(e, 1000);
                return new GetSellPromoResponse(e);
            }
        }
        public int GetSellPromosCount(SellPromoFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetSellPromoCountRequest(filter));
                return response.Count;
            }
            catch (Exception e)
            {
                Logger.DebugError(e, 1000);
                return 0;
            }
        }
        public bool DeleteSellPromos(SellPromoModel[] sellPromos)
        {
            try
            {
                // Only the IDs of the models are sent, projected with LINQ. A null array or a null
                // element throws inside the try and ends as false.
                return _service.EncryptedClient.Post(new DeleteSellPromosRequest(sellPromos.Select(t=> t.ID ).ToArray())).Result;
            }
            catch (Exception e)
            {
                Logger.DebugError(e, 1000);
                return false;
            }
        }
        public AddOrUpdateSellPromoResponse AddOrUpdateSellPromo(SellPromoModel sellPromo)
        {
            try
            {
                return _service.EncryptedClient.Post(new AddOrUpdateSellPromoRequest(sellPromo));
            }
            catch (Exception e)
            {
                    Logger.DebugError(e, 1000);
                return new AddOrUpdateSellPromoResponse(e);
            }
        }

        public string TakeSellPromoCode()
        {
            try
            {
                TakeNumerationResponse response =  _service.EncryptedClient.Post(new TakeNumerationRequest(Common.Enum.NumerationType.SellPromo, true));
                // The code is read from the returned numeration model only when Result is true. A
                // false Result and an exception both give an empty string, so callers should check
                // for it before use.
                return response.Result ? response.NumerationsModel.GetNumerationCode() : "";
            }
            catch (Exception e)
            {
                Logger.DebugError(e, 1000);
                return "";
            }
        }
        public ItemModel[] GetItems()
        {
            try
            {
                // All three discriminating flags are set to false, pricing info is requested, and
                // ItemsState is set to Both. The item list therefore comes back with pricing data
                // for use in promotions.
                var response = _service.EncryptedClient.Post(new Common.Service.ServiceModel.Items.GetItemsRequest(new ItemsFilter(discriminatingInternalUse:false,
                    discriminatingPersonalUse:false, discriminatingExhaleType:false)
                {
                    WithPricingInfo = true,
                    ItemsState =  Common.Enum.ItemsState.Both
                }));
                return response.Result ? response.ItemModels : null;
            }
            catch (Exception e)
            {
                Logger.DebugError(e, 1000);
                return null;
            }
        }
    }
}
