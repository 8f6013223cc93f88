/// <summary>
/// 业务实体类对应的页面的UI语言该页面的登录人员所在的相对应映射表
/// </summary> 
public  class UILanguageUserEntity
{
    /// <summary>
    /// 用户名称
    /// </summary>
    private string userID;
    /// <summary>
    /// 选择的UI语言 ：中文，韩文，英文
    /// </summary>
    private string loginLanguage;

     /// <summary>
     /// 默认构造函数
     /// </summary>
    public UILanguageUserEntity()
    {
    }

    /// <summary>
    /// 用户名称
    /// </summary>
    public string UserID
    {
        // Stored as given and null until set.
        set
        {
            this.userID = value;
        }
        get
        {
            return this.userID;
        }
    }

    /// <summary>
    /// 选择的UI语言 ：中文，韩文，英文
    /// </summary>
    public string LoginLanguage
    {
        // No check is made that the value is one of the supported languages.
        set
        {
            this.loginLanguage = value;
        }
        get
        {
            return this.loginLanguage;
        }
    }
}
