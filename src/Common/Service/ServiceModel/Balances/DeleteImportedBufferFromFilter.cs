/*
 * Defines the request that deletes the imported buffer rows selected by a filter rather than by
 * IDs, and its response. The response reports only a boolean result, or an exception's message and
 * code.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Balances
{
    /// <summary>
    /// Request to delete every imported buffer row that matches a filter.
    /// </summary>
    [Serializable]
    public class DeleteImportedBufferFromFilterRequest : IReturn<DeleteImportedBufferFromFilterResponse>
    {
        public DeleteImportedBufferFromFilterRequest(ImportModelFilter filter)
        {
            Filter = filter;
        }
        public ImportModelFilter Filter { get; set; }
    }


    [Serializable]
    public class DeleteImportedBufferFromFilterResponse : ResponseModel
    {
        public DeleteImportedBufferFromFilterResponse(bool res)
            : base(res)
        {
        }

        public DeleteImportedBufferFromFilterResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
