namespace MinoLix.Language
{
    /// <summary>
    /// IDs in the UI language table (EMUILanguage) of the general reminders a bill page hands its script (AddBillTemplet).
    /// The code tells none of their numbers: they take the next free IDs after the highest the code names (9811007),
    /// in one run with the other page caption IDs written so; an ID the table lacks leaves the caller's own text.
    /// </summary>
    public enum LanguageConstInt
    {
        BILLTEMPLET_REMIND_SURE_WRITE = 9811089,
        CONTRACT_REMIND_SELECT_DELETE,
        CONTRACT_REMIND_SELECT_EDIT,
        PACKGE_FASTREPORT_NODATA,
        BUSINESS_REMIND_COOPERATE,
        BUSINESS_REMIND_QBZT,
        BUSINESS_REMIND_DCSJ,
        FORMAT_SPECIAL_CHAR,
        WORKFLOW_RELATEDFUN,
        DATA_PHONE,
        DATA_EMAIL,
        CITY_CHOICE_COUNTRY,
        CITY_CHOICE_PROVINCE,
        SYSTEN_INFOR_ADMIN,
        BILLTEMPLET_REMIND_REFER,
        BILLTEMPLET_REMIND_REFER_CITY,
        BILLTEMPLET_REMIND_FUN_FUN_NO,
        BUSINESS_REMIND_NOT_USE,
        FUN_REMIND_NO_FILE_BROWSE,
        FUN_REMIND_NO_FILE_OPERTE,
        CLEAR_ALL,
        BUSINESS_REMIND_OVERSHARE,
        PAGE_REMIND_CANOT_USE,
        BUSINESS_REMIND_CANNOT_COMMIT,
        BUSINESS_REMIND_NO_CHECK,
        SHIFT_BUSINESS_FAILD
    }
}
