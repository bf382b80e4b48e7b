/*
 * Wraps the gift-card operations: list, get one, count, add or update, and delete. Each method
 * posts a request through `_service.EncryptedClient` and returns the full response object
 * unchanged. Any exception is logged and becomes null.
 */
using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.Balances;
using Common.Service.ServiceModel.GiftCard;

namespace Client.Services
{
    public partial class Service
    {
        public GetGiftCardsResponse GetGiftCards(GiftCardsFilter filter)
        {
            try
            {
                var res= _service.EncryptedClient.Post(new GetGiftCardsRequest(filter));
                return res;
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public GetGiftCardResponse GetGiftCard(long id)
        {
            try
            {
                var res = _service.EncryptedClient.Post(new GetGiftCardRequest(id));
                return res;
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Unlike the count methods in the other service parts, this returns the response object
        /// rather than an int, and it returns null, not 0, on failure.
        /// </summary>
        public GetGiftCardsCountResponse GetGiftCardsCount(GiftCardsFilter filter)
        {
            try
            {
                var res = _service.EncryptedClient.Post(new GetGiftCardsCountRequest(filter));
                return res;
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }


        public AddOrUpdateGiftCardResponse AddOrUpdateGiftCard(GiftCardsModel GiftCardsModel)
        {
            try
            {
                // The request is always built with `false` as its second argument; callers of this
                // method have no way to pass another value.
                var res = _service.EncryptedClient.Post(new AddOrUpdateGiftCardRequest(GiftCardsModel, false));
                return res;
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// Delete takes whole models rather than ids, unlike the document and group deletes.
        /// </summary>
        public DeleteGiftCardsResponse DeleteGiftCards(GiftCardsModel[] GiftCardsModel)
        {
            try
            {
                var res = _service.EncryptedClient.Post(new DeleteGiftCardsRequest(GiftCardsModel));
                return res;
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

    }
}
