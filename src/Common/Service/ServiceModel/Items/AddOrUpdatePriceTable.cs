/*
 * Sets one item's new price in the price table on behalf of a named user, and gets back only an
 * outcome flag or an exception.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request that sets a new price of an item in the price table, on behalf of a user.
    /// </summary>
    [Serializable]
    public class AddOrUpdatePriceTableRequest : IReturn<AddOrUpdatePriceTableResponse>
    {
        /// <summary>
        /// The price is a double and is stored unchecked, so zero or negative values go through as
        /// given.
        /// </summary>
        public AddOrUpdatePriceTableRequest(long itemId, double newPrice, string user)
        {
            ItemID = itemId;
            NewPrice = newPrice;
            User = user;
        }
        public long ItemID { get; set; }
        public double NewPrice { get; set; }
        public string User { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class AddOrUpdatePriceTableResponse : ResponseModel
    {
        /// <summary>
        /// The outcome flag passes straight to the base, and no price data comes back.
        /// </summary>
        public AddOrUpdatePriceTableResponse(bool res)
            : base(res)
        {
        }

        public AddOrUpdatePriceTableResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public AddOrUpdatePriceTableResponse(Exception ex)
            : base(ex)
        { }
    }
}
