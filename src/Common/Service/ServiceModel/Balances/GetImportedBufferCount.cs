/*
 * Counts the imported buffer rows that match an ImportModelFilter; the request names
 * GetImportedBufferCountResponse as its reply through IReturn.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Balances
{
    /// <summary>
    /// Request for the number of imported buffer rows that match a filter.
    /// </summary>
    [Serializable]
    public class GetImportedBufferCountRequest : IReturn<GetImportedBufferCountResponse>
    {
        public GetImportedBufferCountRequest(ImportModelFilter filter)
        {
            Filter = filter;
        }
        public ImportModelFilter Filter { get; set; }
    }


    [Serializable]
    public class GetImportedBufferCountResponse : ResponseModel
    {
        /// <summary>
        /// HasValue becomes the ResponseModel flag, and GetValueOrDefault stores 0 for null, so a
        /// null count and a count of 0 both read as Count 0.
        /// </summary>
        public GetImportedBufferCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetImportedBufferCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
