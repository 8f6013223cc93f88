using System;

namespace MinoLix.ToDoList.Bravolor
{
  /// <summary>
  /// Carrier for the XML that OAEmployeeOperat reads. Renaming a public property can change which
  /// incoming data it binds to.
  /// </summary>
  [Serializable]
  public class Employee
  {
    /// <summary>
    /// OAEmployeeOperat rejects a blank 姓名, 部门原始编号 or 登录名. This field is not among them.
    /// </summary>
    private string _员工原始编号;
    private string _姓名;
    private string _登录名;
    /// <summary>
    /// Arrives Base64-encoded from OA. OAEmployeeOperat overwrites it with the MD5 digest before
    /// saving, so its content depends on whether it is read before or after that call.
    /// </summary>
    private string _密码;
    /// <summary>
    /// OAEmployeeOperat requires this to be non-blank, even though its doc allows it to be empty.
    /// </summary>
    private string _部门原始编号;
    private string _部门名称;
    private string _性别;
    private string _籍贯;
    private string _民族;
    private string _学历;
    private string _毕业院校;
    private string _身份证号;
    private string _生日;
    private string _职务;
    private string _职称;
    private string _特长;
    private string _办公地点;
    private string _工作电话;
    private string _移动电话;
    private string _家庭电话;
    private string _传真;
    private string _OICQ;
    private string _邮件;
    private string _国家;
    private string _省份;
    private string _城市;
    private string _地区;
    private string _地址;
    private string _邮编;
    private string _爱好;
    /// <summary>
    /// The codes are kept as strings, and nothing in this class checks that they fall in 0–3.
    /// </summary>
    private string _婚姻状态;//婚姻状态（0-未婚，1-已婚，2-离婚，3-丧偶）
    private string _配偶姓名;
    private string _紧急联系人;
    private string _紧急联系电话;
    private string _简历;        
    private string _入职日期;       
    private string _离职日期;
    private string _备注;  
    private string _员工排序; 
       
    #region 属性定义
    /// <summary>
    /// 员工原始编号 
    /// 长度50，不允许空
    /// </summary>
    public string 员工原始编号
    {
      get { return _员工原始编号; }
      // Setters store the value as given, and the lengths and required flags in the docs are not
      // enforced here.
      set { _员工原始编号 = value; }
    }
    /// <summary>
    /// 姓名 
    /// 长度20，不允许空
    /// </summary>
    public string 姓名
    {
      get { return _姓名; }
      set { _姓名 = value; }
    }
    /// <summary>
    /// 登录名 
    /// 长度20，不允许空
    /// </summary>
    public string 登录名
    {
      get { return _登录名; }
      set { _登录名 = value; }
    }
    /// <summary>
    /// 密码 
    /// 长度20，不允许空
    /// </summary>
    public string 密码
    {
      get { return _密码; }
      set { _密码 = value; }
    }
    /// <summary>
    /// 部门原始编号 
    /// 长度50，允许空
    /// </summary>
    public string 部门原始编号
    {
      get { return _部门原始编号; }
      set { _部门原始编号 = value; }
    }
    /// <summary>
    /// 部门名称 
    /// 长度50，允许空
    /// </summary>
    public string 部门名称
    {
      get { return _部门名称; }
      set { _部门名称 = value; }
    }
    /// <summary>
    /// 性别 
    /// 长度10，允许空
    /// </summary>
    public string 性别
    {
      get { return _性别; }
      set { _性别 = value; }
    }
    /// <summary>
    /// 籍贯 
    /// 长度50，允许空
    /// </summary>
    public string 籍贯
    {
      get { return _籍贯; }
      set { _籍贯 = value; }
    }
    /// <summary>
    /// 民族 
    /// 长度20，允许空
    /// </summary>
    public string 民族
    {
      get { return _民族; }
      set { _民族 = value; }
    }
    /// <summary>
    /// 学历 
    /// 长度20，允许空
    /// </summary>
    public string 学历
    {
      get { return _学历; }
      set { _学历 = value; }
    }
    /// <summary>
    /// 毕业院校 
    /// 长度50，允许空
    /// </summary>
    public string 毕业院校
    {
      get { return _毕业院校; }
      set { _毕业院校 = value; }
    }
    /// <summary>
    /// 身份证号 
    /// 长度20，允许空
    /// </summary>
    public string 身份证号
    {
      get { return _身份证号; }
      set { _身份证号 = value; }
    }
    /// <summary>
    /// 生日 
    /// 长度10，允许空
    /// </summary>
    public string 生日
    {
      get { return _生日; }
      set { _生日 = value; }
    }
    /// <summary>
    /// 职务 
    /// 长度50，允许空
    /// </summary>
    public string 职务
    {
      get { return _职务; }
      set { _职务 = value; }
    }
    /// <summary>
    /// 职称 
    /// 长度20，允许空
    /// </summary>
    public string 职称
    {
      get { return _职称; }
      set { _职称 = value; }
    }
    /// <summary>
    /// 特长 
    /// 长度1000，允许空
    /// </summary>
    public string 特长
    {
      get { return _特长; }
      set { _特长 = value; }
    }
    /// <summary>
    /// 办公地点 
    /// 长度50，允许空
    /// </summary>
    public string 办公地点
    {
      get { return _办公地点; }
      set { _办公地点 = value; }
    }
    /// <summary>
    /// 工作电话 
    /// 长度20，允许空
    /// </summary>
    public string 工作电话
    {
      get { return _工作电话; }
      set { _工作电话 = value; }
    }
    /// <summary>
    /// 移动电话 
    /// 长度20，允许空
    /// </summary>
    public string 移动电话
    {
      get { return _移动电话; }
      set { _移动电话 = value; }
    }
    /// <summary>
    /// 家庭电话 
    /// 长度20，允许空
    /// </summary>
    public string 家庭电话
    {
      get { return _家庭电话; }
      set { _家庭电话 = value; }
    }
    /// <summary>
    /// 传真 
    /// 长度20，允许空
    /// </summary>
    public string 传真
    {
      get { return _传真; }
      set { _传真 = value; }
    }
    /// <summary>
    /// OICQ 
    /// 长度20，允许空
    /// </summary>
    public string OICQ
    {
      get { return _OICQ; }
      set { _OICQ = value; }
    }
    /// <summary>
    /// 邮件 
    /// 长度50，允许空
    /// </summary>
    public string 邮件
    {
      get { return _邮件; }
      set { _邮件 = value; }
    }
    /// <summary>
    /// 国家 
    /// 长度50，允许空
    /// </summary>
    public string 国家
    {
      get { return _国家; }
      set { _国家 = value; }
    }
    /// <summary>
    /// 省份 
    /// 长度50，允许空
    /// </summary>
    public string 省份
    {
      get { return _省份; }
      set { _省份 = value; }
    }
    /// <summary>
    /// 城市 
    /// 长度50，允许空
    /// </summary>
    public string 城市
    {
      get { return _城市; }
      set { _城市 = value; }
    }
    /// <summary>
    /// 地区 
    /// 长度50，允许空
    /// </summary>
    public string 地区
    {
      get { return _地区; }
      set { _地区 = value; }
    }
    /// <summary>
    /// 地址 
    /// 长度50，允许空
    /// </summary>
    public string 地址
    {
      get { return _地址; }
      set { _地址 = value; }
    }
    /// <summary>
    /// 邮编 
    /// 长度20，允许空
    /// </summary>
    public string 邮编
    {
      get { return _邮编; }
      set { _邮编 = value; }
    }
    /// <summary>
    /// 爱好 
    /// 长度50，允许空
    /// </summary>
    public string 爱好
    {
      get { return _爱好; }
      set { _爱好 = value; }
    }
    /// <summary>
    /// 婚姻状态 
    /// 长度20，允许空
    /// 0-未婚，1-已婚，2-离婚，3-丧偶
    /// </summary>
    public string 婚姻状态
    {
      get { return _婚姻状态; }
      set { _婚姻状态 = value; }
    }
    /// <summary>
    /// 配偶姓名 
    /// 长度50，允许空
    /// </summary>
    public string 配偶姓名
    {
      get { return _配偶姓名; }
      set { _配偶姓名 = value; }
    }
    /// <summary>
    /// 紧急联系人 
    /// 长度50，允许空
    /// </summary>
    public string 紧急联系人
    {
      get { return _紧急联系人; }
      set { _紧急联系人 = value; }
    }
    /// <summary>
    /// 紧急联系电话 
    /// 长度20，允许空
    /// </summary>
    public string 紧急联系电话
    {
      get { return _紧急联系电话; }
      set { _紧急联系电话 = value; }
    }
    /// <summary>
    /// 简历 
    /// 长度4000，允许空
    /// </summary>
    public string 简历
    {
      get { return _简历; }
      set { _简历 = value; }
    }
    //入职日期
    public string 入职日期
    {
      get { return _入职日期; }
      set { _入职日期 = value; }
    }
    //离职日期
    public string 离职日期
    {
      get { return _离职日期; }
      set { _离职日期 = value; }
    }
    //备注
    public string 备注
    {
      get { return _备注; }
      set { _备注 = value; }
    }
    //员工排序
    public string 员工排序
    {
      get { return _员工排序; }
      set { _员工排序 = value; }
    }
    #endregion
    /// <summary>
    /// 构造方法
    /// </summary>
    public Employee()
    {
      // Every string starts as "" rather than null, so code that reads an object built here can
      // call string methods without a null check.
      this._员工原始编号 = "";
      this._姓名 = "";
      this._登录名 = "";
      this._密码 = "";
      this._部门原始编号 = "";
      this._部门名称 = "";
      this._性别 = "";
      this._籍贯 = "";
      this._民族 = "";
      this._学历 = "";
      this._毕业院校 = "";
      this._身份证号 = "";
      this._生日 = "";
      this._职务 = "";
      this._职称 = "";
      this._特长 = "";
      this._办公地点 = "";
      this._工作电话 = "";
      this._移动电话 = "";
      this._家庭电话 = "";
      this._传真 = "";
      this._OICQ = "";
      this._邮件 = "";
      this._国家 = "";
      this._省份 = "";
      this._城市 = "";
      this._地区 = "";
      this._地址 = "";
      this._邮编 = "";
      this._爱好 = "";
      this._婚姻状态 = "";
      this._配偶姓名 = "";
      this._紧急联系人 = "";
      this._紧急联系电话 = "";
      this._简历 = "";
      // Both dates default to the construction time, formatted by the current culture, so the text
      // varies with the server's locale. 离职日期 is therefore never empty unless it is set that way.
      this._入职日期 = DateTime.Now.ToString();
      this._离职日期 = DateTime.Now.ToString();
      this._备注 = "";
      // Ordering defaults to "1" and is stored as text, so sorting on it as a string puts "10"
      // before "2".
      this._员工排序 = "1";
    }
  }
}
