/*
 * Pairs a request that carries an ImportModelFilter with a response that splits a nullable count
 * into a ResponseModel flag and a plain int.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Balances
{
    /// <summary>
    /// Request for the number of distinct imported documents among the buffer rows that match a filter.
    /// </summary>
    [Serializable]
    public class GetImportedBufferDistinctCountRequest : IReturn<GetImportedBufferDistinctCountResponse>
    {
        public GetImportedBufferDistinctCountRequest(ImportModelFilter filter)
        {
            Filter = filter;
        }
        public ImportModelFilter Filter { get; set; }
    }


    [Serializable]
    public class GetImportedBufferDistinctCountResponse : ResponseModel
    {
        /// <summary>
        /// For example, 12 gives flag true and Count 12, while null gives flag false and Count 0.
        /// </summary>
        public GetImportedBufferDistinctCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetImportedBufferDistinctCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
