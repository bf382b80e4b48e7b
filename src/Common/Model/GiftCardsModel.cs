/*
 * A serializable model adding no members to its Models base.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class GiftCardsModel : Models
    {
    }
}
