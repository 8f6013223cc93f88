/*
 * Finds a generator assembly named by the AutoCodeDLLFileName app setting in the current
 * directory, then creates the class tied to one function id and exposes it through baseclass.
 */
using System;
using System.IO;
using System.Configuration;
using System.Reflection;

namespace MinoLix.AutoCodeCreator
{
    public class EMCreateFunCodeFactory
    {
        private EMCreateCodeBaseClass _baseclass = null;
        public EMCreateCodeBaseClass baseclass
        {
            get { return _baseclass; }
        }
        public EMCreateFunCodeFactory(int funId)
        {
            Assembly assembly = null;
            string strPath = System.Environment.CurrentDirectory;
            string strFile = ConfigurationManager.AppSettings["AutoCodeDLLFileName"];
            // Without the setting, baseclass stays null and the facade falls back to its default
            // builder.
            if (string.IsNullOrEmpty(strFile))
            {
                return;
            }
            string strFilePath = strPath + "\\" + strFile;
            if (File.Exists(strFilePath))
            {
                assembly = Assembly.LoadFile(strFilePath);
                // For funId 7 this creates MinoLix.AutoCodeCreator.EMCreatorAutoCode_7; if no such
                // type exists, baseclass stays null.
                _baseclass = (EMCreateCodeBaseClass)assembly.CreateInstance("MinoLix.AutoCodeCreator.EMCreatorAutoCode_" + funId.ToString());
            }
        }
    }
}
