/*
 * Names the numeric IDs that the advanced-search, group-condition and summary pages look up for
 * their captions and messages. There are 57 int constants, running from 9811017 to 9811073 with no
 * gap or repeat, one per name.
 */
namespace EMEnum
{
    /// <summary>
    /// IDs in the UI language table (EMUILanguage) of the captions and messages of the advanced-search, group-condition and group-summary pages.
    /// The code tells none of their numbers: they take the next free IDs after the highest the code names (9811007),
    /// in one run with the other page caption IDs written so; an ID the table lacks leaves the caller's own text.
    /// </summary>
    public static class EMLanguageFunction
    {
        /// <summary>
        /// Each value is const, so it is copied into every assembly that uses it at compile time;
        /// changing a number here reaches a caller only after that caller is rebuilt.
        /// </summary>
        public const int LEFT_PARENTHESIS = 9811017;
        public const int RIGHT_PARENTHESIS = 9811018;
        public const int LOGIC = 9811019;
        public const int ADVANCED_SEARCH_CV_FIELD_VALUE = 9811020;
        public const int ADVANCED_SEARCH_CV_CONDITION_TYPE = 9811021;
        public const int ADVANCED_SEARCH_CV_CONDITION = 9811022;
        public const int ADVANCED_SEARCH_CV_OPERATIONAL_SYMBOL = 9811023;
        public const int ADVANCED_SEARCH_CV_FIELD_CAPTION = 9811024;
        public const int GRID_GROUPCONDITION_SORTTYPE = 9811025;
        public const int GRID_GROUPCONDITION_PARTICIPATEFIELDNAME = 9811026;
        public const int ADVANCED_SEARCH_CV_FIELD_OPERATIONAL_SYMBOL = 9811027;
        public const int GENERAL_COLUMN_INPUT_SHUT = 9811028;
        public const int GENERAL_COLUMN_CONFIRM = 9811029;
        /// <summary>
        /// From SelectSearchField to ConditionNotParenthesis (9811030 to 9811037) the names use
        /// mixed case, unlike those above; the case has no bearing on the values, which keep the
        /// same step of one.
        /// </summary>
        public const int SelectSearchField = 9811030;
        public const int LeftParenthesisLess = 9811031;
        public const int NeedBooleanValue = 9811032;
        public const int OnlyCanEntryLeft = 9811033;
        public const int OnlyCanEntryRight = 9811034;
        public const int ConditionIsNull = 9811035;
        public const int NumberTypeEntry = 9811036;
        public const int ConditionNotParenthesis = 9811037;
        public const int GRID_GROUPCONDITION_PARTICIPATEMODE = 9811038;
        public const int GRID_GROUPCONDITION_CALTYPE = 9811039;
        public const int DATECALTYPE = 9811040;
        public const int EM_SAVE = 9811041;
        public const int SCHEMAFIELD_ORDINAL_DESC = 9811042;
        public const int SCHEMAFIELD_ORDINAL_ASC = 9811043;
        public const int POPEDOM_GROUP = 9811044;
        public const int EM_OPERATER = 9811045;
        public const int EM_DATE_GROUP = 9811046;
        public const int EM_TOTAL = 9811047;
        public const int EM_TOTAL_COUNT = 9811048;
        public const int EM_MAX_VAL = 9811049;
        public const int EM_MIN_VAL = 9811050;
        public const int EM_AVG_VAL = 9811051;
        /// <summary>
        /// The five date-grouping IDs run from 9811052 to 9811056 in the order year, SEAN, week,
        /// MOTH, day, with the names taken as they stand.
        /// </summary>
        public const int EM_DATE_YEAR = 9811052;
        public const int EM_DATE_SEAN = 9811053;
        public const int EM_DATE_WEEK = 9811054;
        public const int EM_DATE_MOTH = 9811055;
        public const int EM_DATE_DAY = 9811056;
        public const int EM_SELECT_GROUP_FIELD = 9811057;
        public const int EM_SELECT_PARTICIPATE_TYPE = 9811058;
        public const int EM_SELECT_CAL_TYPE = 9811059;
        public const int EM_SELECT_DATE_GROUP_FIELD = 9811060;
        /// <summary>
        /// GRID_GROUPCONDITION (9811061) is its own ID, separate from every GRID_GROUPCONDITION_*
        /// constant; those sit at 9811025, 9811026, 9811038, 9811039, 9811067, 9811068, 9811070 and
        /// 9811073.
        /// </summary>
        public const int GRID_GROUPCONDITION = 9811061;
        public const int ADD = 9811062;
        public const int MODIFY = 9811063;
        public const int DELETE = 9811064;
        public const int CLEAR = 9811065;
        public const int GRID_SUMMARYPROJECT = 9811066;
        public const int GRID_GROUPCONDITION_PREVIOUSSTEP = 9811067;
        public const int GRID_GROUPCONDITION_NEXTSTEP = 9811068;
        public const int SCHEMAFIELD_GROUP = 9811069;
        public const int GRID_GROUPCONDITION_SETGROUPTYPE = 9811070;
        public const int ModNotEmpty = 9811071;
        public const int DelNotEmpty = 9811072;
        /// <summary>
        /// GRID_GROUPCONDITION_ADDROW holds the highest value, 9811073. A new constant at 9811074
        /// keeps the run free of repeats, whereas reusing a number would make two names fetch the
        /// same text.
        /// </summary>
        public const int GRID_GROUPCONDITION_ADDROW = 9811073;
    }
}
