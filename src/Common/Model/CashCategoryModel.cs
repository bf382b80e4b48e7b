/*
 * Adds no properties of its own; everything comes from Models.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class CashCategoryModel : Models
    {
    }
}
