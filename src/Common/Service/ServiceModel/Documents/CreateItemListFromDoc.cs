/*
 * Asks for an item list built from chosen item IDs of a document and returns an ItemListModel. The
 * request stores its three inputs as given, with no check on a null or empty ID array or on User
 * and DocumentCode.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request that creates an item list from the given items of a document, on behalf of a user.
    /// </summary>
    [Serializable]
    public class CreateItemListFromDocRequest : IReturn<CreateItemListFromDocResponse>
    {
        /// <summary>
        /// Arguments map one to one onto the properties, so ItemIDs is the same array reference the
        /// caller passed, and later changes to that array show in the request.
        /// </summary>
        public CreateItemListFromDocRequest(long[] itemIds, string user, string documentCode)
        {
            ItemIDs = itemIds;
            User = user;
            DocumentCode = documentCode;
        }
        public long[] ItemIDs { get; set; }
        public string User { get; set; }
        public string DocumentCode { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class CreateItemListFromDocResponse : ResponseModel
    {
        /// <summary>
        /// A null ItemListModel gives false to the base.
        /// </summary>
        public CreateItemListFromDocResponse(ItemListModel currModel)
            : base(currModel != null)
        {
            ItemListModel = currModel;
        }

        public CreateItemListFromDocResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemListModel ItemListModel { get; set; }
    }
}
