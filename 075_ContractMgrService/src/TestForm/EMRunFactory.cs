/*
 * Creates an object by reflection from an assembly name and a full class name, and returns null on
 * any failure.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace TestForm
{
   public class EMRunFactory
    {
        /// <summary>
        /// 创建指定类的实例
        /// </summary>
        /// <param name="assemblyPath">程序集路径，如："EmServerDalLib"</param>
        /// <param name="className">类的名字，如"EmServerDalLib.DALFactory.DALActType"</param>
        /// <returns>object</returns>
        public static object CreatInstance(string assemblyPath, string className)
        {
            try
            {
                // CreateInstance makes a first instance only to get its Type. The public
                // parameterless constructor then builds the object that is returned. A missing
                // assembly, a missing class or no such constructor throws, and the result becomes
                // null.
                return Assembly.Load(assemblyPath).CreateInstance(className).GetType().GetConstructor(Type.EmptyTypes).Invoke(null);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
