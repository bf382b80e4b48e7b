/*
 * Asks for a scale's next PLU number. The reply turns a nullable PLU into an int plus the flag it
 * gives to ResponseModel, and it has two error constructors.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request for the next free PLU number of a scale.
    /// </summary>
    [Serializable]
    public class GetNextBalancePluRequest : IReturn<GetNextBalancePluResponse>
    {
        public GetNextBalancePluRequest(long balanceId)
        {
            BalanceID = balanceId;
        }
        public long BalanceID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class GetNextBalancePluResponse : ResponseModel
    {
        /// <summary>
        /// Null gives Plu 0 and passes false to the base, so PLU 0 and no PLU differ only in that
        /// flag.
        /// </summary>
        public GetNextBalancePluResponse(int? plu)
            : base(plu.HasValue)
        {
            Plu = plu.GetValueOrDefault();
        }

        public GetNextBalancePluResponse(Exception ex, int code)
            : base(ex, code)
        { }

        /// <summary>
        /// This error path has no code and hands only the exception to the base.
        /// </summary>
        public GetNextBalancePluResponse(Exception ex)
            : base(ex)
        { }

        public int Plu { get; set; }
    }
}
