/*
 * Asks the service to build a table from loose values rather than from a RestaurantTableModel: a
 * hall ID, a table label, a seat count, a per-service flag and the creating user. The response
 * returns the created RestaurantTableModel, or an exception with or without a code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that creates a table on the fly, in a hall or in none, optionally only for the current service.
    /// </summary>
    [Serializable]
    public class AddRestaurantTableOnTheFlyRequest : IReturn<AddRestaurantTableOnTheFlyResponse>
    {
        /// <summary>
        /// Values are stored as given, with no checks. A null hallId means no hall, and Seats may
        /// be 0 or negative.
        /// </summary>
        public AddRestaurantTableOnTheFlyRequest(long? hallId, string table, int seats, bool onlyForThisService, string createdBy)
        {
            HallID = hallId;
            Table = table;
            Seats = seats;
            OnlyForThisService = onlyForThisService;
            CreatedBy = createdBy;
        }
        public long? HallID { get; set; }
        public string Table { get; set; }
        public int Seats { get; set; }
        /// <summary>
        /// When true, the table is meant only for the current service.
        /// </summary>
        public bool OnlyForThisService { get; set; }
        public string CreatedBy { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class AddRestaurantTableOnTheFlyResponse : ResponseModel
    {
        /// <summary>
        /// A null table gives the base false; any returned table gives true and is kept in
        /// RestaurantTableModel.
        /// </summary>
        public AddRestaurantTableOnTheFlyResponse(RestaurantTableModel model)
            : base(model != null)
        {
            RestaurantTableModel = model;
        }

        /// <summary>
        /// No code is passed; the base's one-argument overload decides what is recorded.
        /// </summary>
        public AddRestaurantTableOnTheFlyResponse(Exception ex)
            : base(ex)
        { }

        /// <summary>
        /// Failure path with an explicit code; RestaurantTableModel stays null.
        /// </summary>
        public AddRestaurantTableOnTheFlyResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantTableModel RestaurantTableModel { get; set; }
    }
}
