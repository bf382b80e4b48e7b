/*
 * Asks for the items whose price in one price group changed between two dates, with flags for
 * stocked only and weighted and a list of departments to leave out. The result is a single item
 * list model, not an array.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.ItemLists.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemLists.Request
{
    /// <summary>
    /// Request for the list of items whose price in a price group changed between two dates.
    /// </summary>
    [Serializable]
    public class GetItemListPriceChangedRequest : IReturn<GetItemListPriceChangedResponse>
    {
        /// <summary>
        /// Values are stored as passed, and no check is made that fromDate comes before toDate.
        /// </summary>
        public GetItemListPriceChangedRequest(DateTime fromDate, DateTime toDate, bool onlyStocked, long priceGroupId, bool? weighted, long[] excludedDepartmentIds)
        {
            FromDate = fromDate;
            ToDate = toDate;
            OnlyStocked = onlyStocked;
            PriceGroupID = priceGroupId;
            Weighted = weighted;
            ExcludedDepartmentIDs = excludedDepartmentIds;
        }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public bool OnlyStocked { get; set; }
        public long PriceGroupID { get; set; }
        /// <summary>
        /// Three states are possible: null, true or false, each sent as given.
        /// </summary>
        public bool? Weighted { get; set; }
        /// <summary>
        /// Stored by reference, not copied, so changes the caller makes to the array before sending
        /// show in the request, and it may be null.
        /// </summary>
        public long[] ExcludedDepartmentIDs { get; set; }
    }
}

namespace Common.Service.ServiceModel.ItemLists.Response
{
    [Serializable]
    public class GetItemListPriceChangedResponse : ResponseModel
    {
        /// <summary>
        /// Null hands false to the base and a non-null list true.
        /// </summary>
        public GetItemListPriceChangedResponse(ItemListModel itemListModel)
            : base(itemListModel != null)
        {
            ItemListModel = itemListModel;
        }

        public GetItemListPriceChangedResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemListModel ItemListModel { get; set; }
    }
}
