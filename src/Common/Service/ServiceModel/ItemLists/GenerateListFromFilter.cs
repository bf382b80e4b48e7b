/*
 * Builds one named item list from the items a view filter matches, tied to a price group and a
 * user, and returns the new list or an exception with a code.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.ItemLists.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemLists.Request
{
    /// <summary>
    /// Request that builds a named item list, for a price group and a user, from the items a filter matches.
    /// </summary>
    [Serializable]
    public class GenerateListFromFilterRequest : IReturn<GenerateListFromFilterResponse>
    {
        /// <summary>
        /// All four values are stored as given, and none of them is checked here, so a null filter
        /// or name goes through unchanged.
        /// </summary>
        public GenerateListFromFilterRequest(ViewItemFilter filter, string name, long? priceGroupId, string user)
        {
            Filter = filter;
            Name = name;
            PriceGroupID = priceGroupId;
            User = user;
        }
        public ViewItemFilter Filter { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Nullable, so a request may name no price group at all, and null is sent as is.
        /// </summary>
        public long? PriceGroupID { get; set; }
        public string User { get; set; }
    }
}

namespace Common.Service.ServiceModel.ItemLists.Response
{
    [Serializable]
    public class GenerateListFromFilterResponse : ResponseModel
    {
        /// <summary>
        /// A null list hands false to the base and a non-null one true.
        /// </summary>
        public GenerateListFromFilterResponse(ItemListModel itemListModel)
            : base(itemListModel != null)
        {
            ItemListModel = itemListModel;
        }

        public GenerateListFromFilterResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemListModel ItemListModel { get; set; }
    }
}
