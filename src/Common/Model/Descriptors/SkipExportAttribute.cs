using System;
using System.Collections.Generic;

namespace Common.Model.Descriptors
{
    /// <summary>
    /// Leaves a property out of exports, except for the export kinds listed in IncludedType.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SkipExportAttribute : Attribute
    {
        public SkipExportAttribute(params int[] includedType)
        {
            IncludedType = new List<int>(includedType);
        }

        public List<int> IncludedType { get; }
    }
}
