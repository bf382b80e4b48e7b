/*
 * A serializable model with no members beyond those of Models.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class CashBarrierModel : Models
    {
    }
}
