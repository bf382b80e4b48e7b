/*
 * Pairs a request that carries an array of nations with a response that holds only a success flag,
 * or an exception and code. Callers learn whether the delete went through but get back no model or
 * per-item result.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Nation
{
    /// <summary>
    /// Request that carries the nations to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteNationsRequest : IReturn<DeleteNationsResponse>
    {
        public DeleteNationsRequest(NationModel[] nationModels)
        {
            NationModels = nationModels;
        }
        public NationModel[] NationModels { get; set; }
    }


    [Serializable]
    public class DeleteNationsResponse : ResponseModel
    {
        /// <summary>
        /// The boolean goes to the base type unchanged; it is not derived from a returned value the
        /// way the other responses here derive theirs.
        /// </summary>
        public DeleteNationsResponse(bool res)
            : base(res)
        {
        }

        public DeleteNationsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
