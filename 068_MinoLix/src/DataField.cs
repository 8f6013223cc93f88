/// <summary>
/// 字段名称
/// </summary>
public class DataField
{
    /// <summary>
    /// 字段名称
    /// </summary>
    private string FieldName;
    /// <summary>
    /// 合计表头名称
    /// </summary>
    private string SumHeaderName;
    /// <summary>
    /// 最大值表头名称
    /// </summary>
    private string MaxHeaderName;
    /// <summary>
    /// 最小值表头名称
    /// </summary>
    private string MinHeaderNmae;
    /// <summary>
    /// 平均值表头名称
    /// </summary>
    private string AmountHeaderName;
    /// <summary>
    /// 合计标记
    /// </summary>
    private bool SumFlag;
    /// <summary>
    /// 最大值标记
    /// </summary>
    private bool MaxFlag;
    /// <summary>
    /// 最小值标记
    /// </summary>
    private bool MinFalg;
    /// <summary>
    /// 平均值标记
    /// </summary>
    private bool AmountFalg;

    /// <summary>
    /// 构造函数
    /// </summary>
    public DataField()
    {
        // The parameterless form gives an object whose name and four header names are empty
        // strings rather than null and whose four flags are false, so readers of a default
        // instance never get null until a setter stores one.
        FieldName = "";
        SumHeaderName = "";
        MaxHeaderName = "";
        MinHeaderNmae = "";
        AmountHeaderName = "";
        FieldName = "";
        SumHeaderName = "";
        MaxHeaderName = "";
        MinHeaderNmae = "";
        AmountHeaderName = "";
        SumFlag = false;
        MaxFlag = false;
        MinFalg = false;
        AmountFalg = false;
    }


    /// <summary>
    /// 构造函数
    /// </summary>
    public DataField(string fieldname, string sumheadername, bool sumflag, string maxheadername, bool maxflag, string minheadername, bool minflag, string amountheadername, bool amountflag)
    {
        // Arguments come in the order field name, then a header name and flag for sum, for
        // maximum, for minimum and for the Amount pair; the strings are first set to empty and
        // then overwritten by the arguments.
        FieldName = "";
        SumHeaderName = "";
        MaxHeaderName = "";
        MinHeaderNmae = "";
        AmountHeaderName = "";
        // A null argument is stored as null here, so the empty-string start values only survive
        // when an empty string is passed.
        FieldName = fieldname;
        SumHeaderName = sumheadername;
        MaxHeaderName = maxheadername;
        MinHeaderNmae = minheadername;
        AmountHeaderName = amountheadername;
        // Each flag is written only when its argument is true; a false argument leaves the bool at
        // its default false, so every flag ends equal to what was passed, e.g. sumflag false and
        // maxflag true give SumFlag false and MaxFlag true.
        if (sumflag)
        {
            SumFlag = sumflag;
        }
        if (maxflag)
        {
            MaxFlag = maxflag;
        }
        if (minflag)
        {
            MinFalg = minflag;
        }
        if (amountflag)
        {
            AmountFalg = amountflag;
        }

    }


    /// <summary>
    /// 字段名
    /// </summary>
    public string _FieldName
    {
        get { return FieldName; }
        // Setters store the value as given with no check, so null or any string can replace the
        // field name at any time, including after construction.
        set { FieldName = value; }
    }
    /// <summary>
    /// 合计标记
    /// </summary>
    public bool _SumFlag
    {
        get { return SumFlag; }
        set { SumFlag = value; }
    }
    /// <summary>
    /// 最大值标记
    /// </summary>
    public bool _MaxFlag
    {
        get { return MaxFlag; }
        set { MaxFlag = value; }
    }
    /// <summary>
    /// 最小值标记
    /// </summary>
    public bool _MinFalg
    {
        get { return MinFalg; }
        set { MinFalg = value; }
    }
    /// <summary>
    /// 平均值标记
    /// </summary>
    public bool _AmountFalg
    {
        get { return AmountFalg; }
        set { AmountFalg = value; }
    }
    /// <summary>
    /// 合计表头名称
    /// </summary>
    public string _SumHeaderName
    {
        get { return SumHeaderName; }
        set { SumHeaderName = value; }
    }
    /// <summary>
    /// 最大值表头名称
    /// </summary>
    public string _MaxHeaderName
    {
        get { return MaxHeaderName; }
        set { MaxHeaderName = value; }
    }
    /// <summary>
    /// 最小值表头名称
    /// </summary>
    public string _MinHeaderNmae
    {
        get { return MinHeaderNmae; }
        set { MinHeaderNmae = value; }
    }
    /// <summary>
    /// 平均值表头名称
    /// </summary>
    public string _AmountHeaderName
    {
        get { return AmountHeaderName; }
        set { AmountHeaderName = value; }
    }
}
