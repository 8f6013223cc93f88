namespace MinoLix.Language
{
    /// <summary>
    /// IDs in the UI language table (EMUILanguage) of the captions and messages of the page that chooses several employees (ChooseMutliMember).
    /// The code tells none of their numbers: they take the next free IDs after the highest the code names (9811007),
    /// in one run with the other page caption IDs written so; an ID the table lacks leaves the caller's own text.
    /// </summary>
    public enum EnumChooseMultiRef
    {
        ChooseMu = 9811074,
        Ok,
        searchByPost,
        searchByDep,
        mRight,
        mRightAl,
        mLeft,
        mLeftAl,
        post,
        Emp,
        userName,
        Dep,
        Warning,
        strNeedInputKeyWord,
        strSearchFail
    }
}
