/*
 * Holds one row of the UILanguage table as plain get/set properties over private fields: a numeric
 * Id, English, Chinese and traditional Chinese (FanTi) texts, each with a matching _Title variant,
 * and SourceName. No property validates or converts its value.
 */
using MinoLix.DataBaseClient;
using MinoLix.Common;
using MinoLix.DA;
using MinoLix.Util.XmlCondition;

/// <summary>
/// 说明该类存放UILanguage表的一行数据
/// </summary>
public  class UILanguageEntity
{
    /// <summary>
    /// Each field backs exactly one property, whose name is the field name with a capitalised first
    /// letter.
    /// </summary>
    private int id;
    private string english;
    private string chinese;
    private string english_Title;
    private string chinese_Title;
    private string fanTi;
    private string fanTi_Title;
    private string sourceName;
    /// <summary>
    /// Leaves Id at 0 and every string at null until the properties are set.
    /// </summary>
    public UILanguageEntity()
	{
	}
    /// <summary>
    /// 唯一标识
    /// </summary>
    public int Id
    {
        get { return id; }
        set { id = value; }
    }
    /// <summary>
    /// 英文名称
    /// </summary>
    public string English
    {
        get { return english; }
        set { english = value; }
    }
    /// <summary>
    /// 汉语含义
    /// </summary>
    public string Chinese
    {
        get { return chinese; }
        set { chinese = value; }
    }
    /// <summary>
    /// 英语口气
    /// </summary>
    public string English_Title
    {
        get { return english_Title; }
        set { english_Title = value; }
    }
    /// <summary>
    /// 汉语口气
    /// </summary>
    public string Chinese_Title
    {
        get { return chinese_Title; }
        set { chinese_Title = value; }
    }
    /// <summary>
    /// 繁体中文含义
    /// </summary>
    public string FanTi
    {
        get { return fanTi; }
        set { fanTi = value; }
    }
    /// <summary>
    /// 繁体中文含义
    /// </summary>
    public string FanTi_Title
    {
        get { return fanTi_Title; }
        set { fanTi_Title = value; }
    }
    /// <summary>
    /// 在源文件中的名称
    /// </summary>
    public string SourceName
    {
        get { return sourceName; }
        set { sourceName = value; }
    }
}
