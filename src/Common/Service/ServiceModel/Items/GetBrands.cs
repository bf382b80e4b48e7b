/*
 * Carries a brand search over ServiceStack: the request holds the text to match, and IReturn names
 * GetBrandsResponse as its reply so a typed client can deserialize it. The reply passes whether
 * its brand array is non-null to the ResponseModel base.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request for the item brands that contain the given text.
    /// </summary>
    [Serializable]
    public class GetBrandsRequest : IReturn<GetBrandsResponse>
    {
        public GetBrandsRequest(string brandsContent)
        {
            BrandsContent = brandsContent;
        }
        public string BrandsContent { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class GetBrandsResponse : ResponseModel
    {
        /// <summary>
        /// An empty array still passes true; only null passes false.
        /// </summary>
        public GetBrandsResponse(string[] brands)
            : base(brands != null)
        {
            Brands = brands;
        }

        public GetBrandsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public string[] Brands { get; set; }
    }
}
