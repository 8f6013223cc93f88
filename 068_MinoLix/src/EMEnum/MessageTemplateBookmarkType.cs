namespace EMEnum
{
    /// <summary>
    /// Kind of a template bookmark (column BMType of EMBookMark). The values are the ones the template
    /// design pages offer in selSignType (1, 2, 4, 5, 6, in the order EmBookMarkBiz switches on them);
    /// 4 is the free-text bookmark that BMTemplateDAL.GetFreeBookMark selects.
    /// </summary>
    public enum MessageTemplateBookmarkType
    {
        systemFillByMain = 1,
        systemFillByGrid = 2,
        freeFill = 4,
        Expression = 5,
        fillByIndex = 6
    }
}
