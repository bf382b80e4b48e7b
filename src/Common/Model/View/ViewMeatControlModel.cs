/*
 * Serializable record that adds no members to the base model's ID, selection flag and change
 * event.
 */
using System;

namespace Common.Model.View
{
    [Serializable]
    public class ViewMeatControlModel : Models
    {
    }
}
