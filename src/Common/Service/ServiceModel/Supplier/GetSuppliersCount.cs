/*
 * Request and response pair for counting suppliers that match a SuppliersFilter; the request sits
 * in the Supplier.Request namespace, and IReturn names the count response.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Supplier.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Supplier.Request
{
    /// <summary>
    /// Request for the number of suppliers that match a filter.
    /// </summary>
    [Serializable]
    public class GetSuppliersCountRequest : IReturn<GetSuppliersCountResponse>
    {
        public GetSuppliersCountRequest(SuppliersFilter filter)
        {
            Filter = filter;
        }
        public SuppliersFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Supplier.Response
{
    [Serializable]
    public class GetSuppliersCountResponse : ResponseModel
    {
        /// <summary>
        /// A null count gives Count 0 and passes false to ResponseModel, while 5 gives Count 5 and
        /// true, so Count alone cannot tell a missing count from zero.
        /// </summary>
        public GetSuppliersCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetSuppliersCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
