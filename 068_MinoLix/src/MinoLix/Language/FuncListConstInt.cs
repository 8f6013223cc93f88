namespace MinoLix.Language
{
    /// <summary>
    /// IDs in the UI language table (EMUILanguage) of the function-list names a bill page hands its script (AddBillTemplet).
    /// The code tells none of their numbers: they take the next free IDs after the highest the code names (9811007),
    /// in one run with the other page caption IDs written so; an ID the table lacks leaves the caller's own text.
    /// </summary>
    public enum FuncListConstInt
    {
        CONTRACT_IMPORT_ROUGH_DRAFT = 9811130,
        ARRANGEMENT_FOR_PAYINGMONEY,
        IMPORT_HIS_BILL,
        UPDATE_FILE_TEXT,
        ARRANGEMENT_IMPORT_BASE_DATA,
        RELATE_FUNCTION,
        GRID_SHOW_FIELD,
        ISSUE_LOG,
        VERSION_HISTORY,
        TRANSFER_BUSINESS,
        TO_REPEAL_EXAMINE,
        SHARE_BUSSTNESS,
        FUN_BCK_BUSSTNESS,
        CHECK_BACK_FOR_BUSINESS,
        EXAMINE_BUSSTNESS,
        DELETE_YC_AP_METTING,
        DELETE_AP_METTING,
        PASSING_YOUQUE,
        ASSISTANT_BUSINESS,
        CONTRACT_URGE_IDEA,
        CREATE_NOTICE,
        CONTRACT_SHARE_FAULT,
        CONTRACT_SHARE_SUCCESS,
        NO_LOOK_DATE,
        LOOK_RELETE_FIELD,
        DATA_BOOKMARK_MODEL,
        REJECT_FUNCTION,
        FORMAT_CONTRACT_MODEL
    }
}
