/*
 * A serializable model that declares no members of its own.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class EventModel : Models
    {
    }
}
