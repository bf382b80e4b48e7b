/*
 * A serializable model that adds nothing to its Models base.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class AccountingAccountsModel : Models
    {
    }
}
