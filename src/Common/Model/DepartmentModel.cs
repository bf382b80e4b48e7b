/*
 * Another model that declares nothing beyond its Models base class.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class DepartmentModel : Models
    {
    }
}
