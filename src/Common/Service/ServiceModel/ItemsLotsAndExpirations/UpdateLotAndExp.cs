/*
 * Saves lots and expiry dates: the request carries an ItemLotsAndExpirationModel array. The reply
 * holds only the bool, or the exception and code, that it hands to ResponseModel.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemsLotsAndExpirations
{
    /// <summary>
    /// Request that carries item lots and expiry dates to be saved together.
    /// </summary>
    [Serializable]
    public class UpdateLotAndExpRequest : IReturn<UpdateLotAndExpResponse>
    {
        /// <summary>
        /// The array is stored as given and is not checked for null or empty.
        /// </summary>
        public UpdateLotAndExpRequest(ItemLotsAndExpirationModel[] itemLotsAndExpirationModels)
        {
            ItemLotsAndExpirationModels = itemLotsAndExpirationModels;
        }
        public ItemLotsAndExpirationModel[] ItemLotsAndExpirationModels { get; set; }
    }


    [Serializable]
    public class UpdateLotAndExpResponse : ResponseModel
    {
        public UpdateLotAndExpResponse(bool res)
            : base(res)
        {
        }

        public UpdateLotAndExpResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
