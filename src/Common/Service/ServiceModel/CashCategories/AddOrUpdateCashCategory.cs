/*
 * Sends one CashCategoryModel to be created or saved and returns a CashCategoryModel; the response
 * is declared in the Response namespace, which the using above imports so IReturn can name it.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.CashCategories.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.CashCategories
{
    /// <summary>
    /// Request that carries one cash category to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateCashCategoryRequest : IReturn<AddOrUpdateCashCategoryResponse>
    {
        public AddOrUpdateCashCategoryRequest(CashCategoryModel cashCategoryModel)
        {
            CashCategoryModel = cashCategoryModel;
        }
        public CashCategoryModel CashCategoryModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.CashCategories.Response
{
    [Serializable]
    public class AddOrUpdateCashCategoryResponse : ResponseModel
    {
        /// <summary>
        /// A null model passes false to ResponseModel and leaves CashCategoryModel null; any
        /// non-null model passes true.
        /// </summary>
        public AddOrUpdateCashCategoryResponse(CashCategoryModel cashCategoryModel)
            : base(cashCategoryModel != null)
        {
            CashCategoryModel = cashCategoryModel;
        }

        /// <summary>
        /// The property stays null on this error path.
        /// </summary>
        public AddOrUpdateCashCategoryResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public CashCategoryModel CashCategoryModel { get; set; }
    }
}
