/*
 * Fetches one RatesModel by its long ID. The response stores the model and passes ResponseModel a
 * flag saying whether it is non-null.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Rates
{
    /// <summary>
    /// Request for a single instalment, looked up by its ID.
    /// </summary>
    [Serializable]
    public class GetRateRequest : IReturn<GetRateResponse>
    {
        public GetRateRequest(long id)
        {
            // No range check is made: 0 or a negative ID is sent as given.
            ID = id;
        }
        public long ID { get; set; }
    }


    [Serializable]
    public class GetRateResponse : ResponseModel
    {
        /// <summary>
        /// A null model gives the base false and leaves RatesModel null.
        /// </summary>
        public GetRateResponse(RatesModel currModel)
            : base(currModel != null)
        {
            RatesModel = currModel;
        }

        public GetRateResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RatesModel RatesModel { get; set; }
    }
}
