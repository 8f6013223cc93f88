/*
 * Loads a button extension class by name from an assembly in the application's Bin folder and
 * returns it as IExtendButton. It returns null when the button has no DLL name or no class name.
 */
using System;
using System.IO;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using System.ServiceModel.Configuration;
using MinoLix.ExtendButton;

public class EMExtendButton
{
    private IExtendButton m_Instance;
    public EMExtendButton()
    {

    }
    public IExtendButton GetCheckBtn(ButtonsParameter button)
    {
        ButtonsParameter tempBtn = new ButtonsParameter();
        tempBtn = button;

        object dllName = tempBtn.DllName;
        object className = tempBtn.ClassName;
        if (dllName == null || className == null
         || string.IsNullOrWhiteSpace(dllName.ToString())
         || string.IsNullOrWhiteSpace(className.ToString()))
        {
            return null;
        }
        string dllPath = AppDomain.CurrentDomain.BaseDirectory + @"Bin\" + dllName.ToString();
        // When the file is missing, the field keeps its earlier value, so an instance from a
        // previous successful load on this object is returned again.
        if (File.Exists(dllPath.ToString()))
        {
            Assembly as1 = Assembly.LoadFile(dllPath.ToString());
            m_Instance = (IExtendButton)as1.CreateInstance(className.ToString());//命名空间名.类名
        }
        return this.m_Instance;
    }
}
