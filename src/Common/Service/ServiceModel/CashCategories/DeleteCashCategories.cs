/*
 * Sends an array of CashCategoryModel entries for deletion and returns only the success flag given
 * to ResponseModel.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.CashCategories.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.CashCategories
{
    /// <summary>
    /// Request that carries the cash categories to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteCashCategoriesRequest : IReturn<DeleteCashCategoriesResponse>
    {
        /// <summary>
        /// Stored as given; a null or empty array is not rejected here.
        /// </summary>
        public DeleteCashCategoriesRequest(CashCategoryModel[] cashCategoryModels)
        {
            CashCategoryModels = cashCategoryModels;
        }
        public CashCategoryModel[] CashCategoryModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.CashCategories.Response
{
    [Serializable]
    public class DeleteCashCategoriesResponse : ResponseModel
    {
        /// <summary>
        /// res goes unchanged to ResponseModel; no count of deleted entries comes back.
        /// </summary>
        public DeleteCashCategoriesResponse(bool res)
            : base(res)
        {
        }

        public DeleteCashCategoriesResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
