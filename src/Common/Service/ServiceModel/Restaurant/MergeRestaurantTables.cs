/*
 * Sends a set of table IDs and a group table model to the service so the tables are merged, and
 * returns the resulting table model, or an exception and error code on failure.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that merges the given tables into the group table it carries.
    /// </summary>
    [Serializable]
    public class MergeRestaurantTablesRequest : IReturn<MergeRestaurantTablesResponse>
    {
        public MergeRestaurantTablesRequest(long[] tableIds, RestaurantTableModel groupModel)
        {
            // The IDs array and the group model are stored as given; this constructor does no
            // check for null, empty or duplicate input.
            TableIDs = tableIds;
            RestaurantTableModel = groupModel;
        }
        public long[] TableIDs { get; set; }
        public RestaurantTableModel RestaurantTableModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class MergeRestaurantTablesResponse : ResponseModel
    {
        /// <summary>
        /// A null result model sends false to the base and leaves RestaurantTableModel null.
        /// </summary>
        public MergeRestaurantTablesResponse(RestaurantTableModel model)
            : base(model != null)
        {
            RestaurantTableModel = model;
        }

        public MergeRestaurantTablesResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantTableModel RestaurantTableModel { get; set; }
    }
}
