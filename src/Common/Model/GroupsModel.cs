/*
 * Declares nothing of its own; all members come from Models.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class GroupsModel : Models
    {
    }
}
