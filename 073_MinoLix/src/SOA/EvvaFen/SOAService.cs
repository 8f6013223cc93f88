/*
 * Syncs employee and department records from XML and returns a to-do list as XML, through the
 * ISOAService contract. Each public method first logs the call and turns its XML into an Employee
 * or Department object. It checks the required fields and then picks a manager call from the
 * operation type. Any exception is logged with its message and stack trace and then thrown again.
 * The constructor runs Init, which puts the connection string into AppDomain data for the first
 * instance in a domain; later instances find it set and skip the config read.
 */
using System;
using System.ServiceModel;
using NLog;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.AutoCodeRule;
using MinoLix.ToDoList.Bravolor;
using MinoLix.Util.Xml;
using System.Configuration;

namespace MinoLix.SOA.EvvaFen
{
public class SOAService:ISOAService
{
    public SOAService()
    {
        // Init runs at construction, so the connection string is in AppDomain data before any
        // operation method of this instance runs.
        this.Init();
    }

    #region ISOAService 成员

    /// <summary>
    /// 员工操作
    /// OA会调用本方法。
    /// </summary>
    /// <param name="operatType">操作方式（add,delete,update）</param>
    /// <param name="xml">序列化后数据,数据格式见EMTech.ToDoList.Bravolor.Employee类</param>
    /// <returns>成功返回True 失败抛出异常 包含异常信息</returns>
    public bool OAEmployeeOperat(string operatType, string xml)
    {
      try
      {
        LogManager.GetCurrentClassLogger().Info("OADepartmentOperat    " + operatType);
        LogManager.GetCurrentClassLogger().Info("\n");
        Employee result = ObjectXMLSerializer<Employee>.LoadObject(xml);
        // A blank operatType and a null result from LoadObject are rejected with one shared
        // message; this throw and the field checks below are logged and rethrown by the catch.
        if (string.IsNullOrWhiteSpace(operatType) || result == null)
        {
          throw new Exception("operatType参数为空或XML格式不正确！");
        }
        if (string.IsNullOrWhiteSpace(result.姓名))
        {
          throw new Exception("姓名不能为空！");
        }
        if (string.IsNullOrWhiteSpace(result.部门原始编号))
        {
          throw new Exception("部门原始编号不能为空！");
        }
        if (string.IsNullOrWhiteSpace(result.登录名))
        {
          throw new Exception("登录名不能为空！");
        }
        EmployeeManager manager = new EmployeeManager();
        // The password is replaced by its digest before branching, so the ADD and DELETE paths
        // both use the digest rather than the Base64 text that came in.
        result.密码 = this.GetPassWord(result);
        // operatType is upper-cased before comparing, so "add" and "Add" both match; any other
        // value skips every branch and returns false without throwing.
        if (operatType.ToUpper() == "ADD")
        {
          PopedomManager popManager = new PopedomManager();
          // A login name that already exists throws here, before the employee is added.
          if (popManager.IsExists(result.登录名))
          {
            throw new Exception(result.登录名 + "，这个登录名已经存在！");
          }
          string empOldId = string.Empty;
          // AddPopedom runs only when Add returns true, and it gets the empOldId that Add set
          // through its out parameter.
          if (manager.Add(result, out empOldId))
          {
            return new PopedomManager().AddPopedom(empOldId, result.姓名, result.登录名, result.密码);
          }
          else
          {
            return false;
          }
        }
        else if(operatType.ToUpper()=="DELETE")
        {
          // DELETE calls Update with false instead of removing rows. Both updates run, because
          // each result is stored before the ||, and the method returns true if either succeeded.
          bool empUpdated = manager.Update(result, false);
          bool popUpdated = new PopedomManager().UpdatePopedom(result.登录名,result.密码);
          return empUpdated || popUpdated;
        }
        else if (operatType.ToUpper() == "UPDATE")
        {
          return manager.Update(result, true);
        }
        return false;
      }
      catch (Exception ex)
      {
        string exceptionMessage = "员工操作异常\nMessage：" + ex.Message + "\nStackTrace：" + ex.StackTrace;
        LogManager.GetCurrentClassLogger().Info("\n");
        LogManager.GetCurrentClassLogger().Info(exceptionMessage);
        // The exception is rethrown after logging, so the caller gets the failure rather than a
        // false result.
        throw ex;
      }
    }
            
    /// <summary>
    /// 部门操作
    /// OA会调用本方法。
    /// </summary>
    /// <param name="operatType">操作方式（add,delete,update）</param>
    /// <param name="xml">序列化后数据,数据格式见EMTech.ToDoList.Bravolor.Department类</param>
    /// <returns>成功返回True 失败抛出异常 包含异常信息</returns>
    public bool OADepartmentOperat(string operatType, string xml)
    {
      try
      {
        LogManager.GetCurrentClassLogger().Info("OADepartmentOperat    " + operatType + "\n" + xml);
        Department result = ObjectXMLSerializer<Department>.LoadObject(xml);
        if (string.IsNullOrWhiteSpace(operatType) || result == null)
        {
          throw new Exception("operatType参数为空或XML格式不正确！");
        }
        if (string.IsNullOrWhiteSpace(result.部门名称))
        {
          throw new Exception("部门名称不能为空！");
        }
        if (string.IsNullOrWhiteSpace(result.部门原始编号))
        {
          throw new Exception("部门原始编号不能为空！");
        }
        DepartManager departManager = new DepartManager();
        if (operatType.ToUpper() == "ADD")
        {
          return departManager.Add(result);
        }
        else if (operatType.ToUpper() == "DELETE")
        {
          // A department DELETE, like an employee DELETE, is an Update called with false.
          return departManager.Update(result, false);
        }
        else if (operatType.ToUpper() == "UPDATE")
        {
          return departManager.Update(result, true);
        }
        return false;
      }
      catch (Exception ex)
      {
        string exceptionMessage = "部门操作异常\nMessage：" + ex.Message + "\nStackTrace：" + ex.StackTrace;
        LogManager.GetCurrentClassLogger().Info("\n");
        LogManager.GetCurrentClassLogger().Info(exceptionMessage);
        throw ex;
      }
    }

    /// <summary>
    /// 获取待办事项列表
    /// OA会调用本方法。
    /// </summary>
    /// <param name="loginName">登录名</param>
    /// <param name="count">条目数</param>
    /// <returns>待办事项 DataSet 序列化后的XML</returns>
    public string GetWaitProcessList(string loginName, int count)
    {
      try
      {
        LogManager.GetCurrentClassLogger().Info("获取待办列表\n登录名为：" + loginName);
        RemindBLL bll = new RemindBLL();
        DataSet ds = bll.GetRemindList(loginName, count);
        // A null DataSet gives an empty string rather than serialized XML.
        if (ds == null)
        {
          return string.Empty;
        }
        return DSXmlConvertor.GetXmlFromDS(ds);
      }
      catch (Exception ex)
      {
        string exceptionMessage = "获取待办事项列表异常\nMessage：" + ex.Message + "\nStackTrace：" + ex.StackTrace;
        LogManager.GetCurrentClassLogger().Info("\n");
        LogManager.GetCurrentClassLogger().Info(exceptionMessage);
        throw ex;
      }
    }

    #endregion

    #region 私有区域
    //初始化信息
    private void Init()
    {
      // If the DBConnStr key is missing, the stored value stays null, so every later instance
      // reads the config again.
      if (AppDomain.CurrentDomain.GetData("DBConnStr") == null)
      {
        string connectionString = ConfigurationManager.AppSettings["DBConnStr"];
        AppDomain.CurrentDomain.SetData("DBConnStr", connectionString);
      }
    }
    //解码密码并计算摘要
    private string GetPassWord(Employee obj)
    {
      // A null employee or a blank password returns an empty string, and decoding is skipped.
      if (obj == null||string.IsNullOrWhiteSpace(obj.密码))
      {
        return string.Empty;
      }
      else
      {
        // The incoming password is Base64 text; it is decoded first, and the MD5 digest of the
        // decoded text is returned.
        string passWord=Encryptor.Base64deCode(obj.密码);
        return Encryptor.MD5Encrypt(passWord);

      }
    }
    #endregion

}
}
