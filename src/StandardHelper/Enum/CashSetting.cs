namespace StandardHelper.Enum
{
    /// <summary>
    /// Settings of a cash register, stored as text; each names the type its text is read as.
    /// </summary>
    public enum CashSetting
    {
        [CashSettingDescriptor(typeof(string))] header,
        [CashSettingDescriptor(typeof(string))] header_row1,
        [CashSettingDescriptor(typeof(string))] header_address,
        [CashSettingDescriptor(typeof(string))] header_city,
        [CashSettingDescriptor(typeof(string))] header_zipcode,
        [CashSettingDescriptor(typeof(string))] header_province,
        [CashSettingDescriptor(typeof(string))] header_state,
        [CashSettingDescriptor(typeof(string))] header_vat,
        [CashSettingDescriptor(typeof(string))] header_phone,
        [CashSettingDescriptor(typeof(int))] fiscal_progresive,
        [CashSettingDescriptor(typeof(string))] fiscal_code,
        [CashSettingDescriptor(typeof(int))] current_ticket_number,
        [CashSettingDescriptor(typeof(int))] day
    }
}
