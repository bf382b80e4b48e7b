/*
 * Request and response pair for counting VAT rates that match a VatFilter, the same filter type
 * GetVatsRequest uses.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Vat.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Vat
{
    /// <summary>
    /// Request for the number of VAT rates that match a filter.
    /// </summary>
    [Serializable]
    public class GetVatsCountRequest : IReturn<GetVatsCountResponse>
    {
        public GetVatsCountRequest(VatFilter filter)
        {
            Filter = filter;
        }
        public VatFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Vat.Response
{
    [Serializable]
    public class GetVatsCountResponse : ResponseModel
    {
        /// <summary>
        /// A null count gives Count 0 and false for ResponseModel, while 4 gives Count 4 and true;
        /// Count alone cannot tell a missing count from zero.
        /// </summary>
        public GetVatsCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetVatsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
