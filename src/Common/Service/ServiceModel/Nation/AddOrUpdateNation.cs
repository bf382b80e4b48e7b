/*
 * Defines the create-or-save exchange for a single nation. The request wraps one NationModel. The
 * response returns the resulting NationModel, or an exception with a code when the call fails.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Nation
{
    /// <summary>
    /// Request that carries one nation to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateNationRequest : IReturn<AddOrUpdateNationResponse>
    {
        public AddOrUpdateNationRequest(NationModel nationModel)
        {
            NationModel = nationModel;
        }
        public NationModel NationModel { get; set; }
    }


    [Serializable]
    public class AddOrUpdateNationResponse : ResponseModel
    {
        /// <summary>
        /// The success flag passed to the base type is true only for a non-null model. A null model
        /// leaves NationModel null and the flag false.
        /// </summary>
        public AddOrUpdateNationResponse(NationModel nationModel)
            : base(nationModel != null)
        {
            NationModel = nationModel;
        }

        public AddOrUpdateNationResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public NationModel NationModel { get; set; }
    }
}
