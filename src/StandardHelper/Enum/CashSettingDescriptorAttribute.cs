/*
 * Tags each CashSetting member with the type its stored text is read as; GetAttribute reads it
 * back.
 */
using System;

namespace StandardHelper.Enum
{
    [AttributeUsage(AttributeTargets.Field)]
    public class CashSettingDescriptorAttribute : Attribute
    {
        public CashSettingDescriptorAttribute(Type settingType)
        {
            SettingType = settingType;
        }

        public Type SettingType { get; }
    }
}
