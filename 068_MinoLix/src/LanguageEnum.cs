/// <summary>
/// IDs in the UI language table (EMUILanguage) of the data-maintenance tab's button captions.
/// The code tells none of their numbers: they take the next free IDs after the highest the code names (9811007),
/// in one run with the other page caption IDs written so; an ID the table lacks leaves the caller's own text.
/// </summary>
public enum LanguageEnum
{
    EM_BTN_OK = 9811008,
    EM_BTN_Cancel,
    EM_BTN_Add,
    EM_BTN_Edit,
    EM_BTN_Delete,
    EM_BTN_EvalExecVolume,
    MutureAddRowBtn,
    Savegrid,
    Delgrid
}
