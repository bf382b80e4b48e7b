using System;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Balances
{
    /// <summary>
    /// Request that carries the IDs of the imported buffer rows to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteImportedBufferRequest : IReturn<DeleteImportedBufferResponse>
    {
        public DeleteImportedBufferRequest(long[] ids)
        {
            IDs = ids;
        }
        public long[] IDs { get; set; }
    }


    [Serializable]
    public class DeleteImportedBufferResponse : ResponseModel
    {
        public DeleteImportedBufferResponse(bool res)
            : base(res)
        {
        }

        public DeleteImportedBufferResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
