/*
 * Generates C# source for an entity class from a collection of data columns and writes it to a
 * file. The database overload fetches one row from the named table only to learn its column
 * schema, then hands the columns to the second overload. That overload builds the text in one
 * StringBuilder: using lines, a namespace, a class tagged with Table that derives from Entity and
 * calls RegisterType in its static constructor, then a private field and a Field-tagged property
 * for each column. GetProperTypeName and GetMemberVariableName supply each column's type text and
 * backing field name.
 */
using System;
using System.Text;
using MinoLix.DataBaseClient;
using System.IO;

namespace Mirono.DEO.Typed
{
    internal class EntityClassCodeGenerater
    {
        /// <summary>
        /// Gets the name of the proper type.
        /// </summary>
        /// <param name="t">The t.</param>
        static string GetProperTypeName(Type t)
        {
            // Only int, string and bool become C# keywords; any other type falls back to
            // Type.Name, so long gives "Int64" and the generated code needs its using System line.
            if (t.Equals(typeof(int))) return "int";
            else if (t.Equals(typeof(string))) return "string";
            else if (t.Equals(typeof(bool))) return "bool";
            return t.Name;
        }

        /// <summary>
        /// Gets the name of the member variable.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        static string GetMemberVariableName(string propertyName)
        {
            // Examples: "EMCode" gives "emCode", "Price" gives "price", "_id" gives "m__id". An
            // empty name throws, because propertyName[0] is read.
            if (propertyName.StartsWith("EM")) return "em" + propertyName.Substring(2);
            else if (Char.IsLetter(propertyName[0])) return Char.ToLower(propertyName[0]) + propertyName.Substring(1);
            else return "m_" + propertyName;
        }

        /// <summary>
        /// Generates the specified entity class name.
        /// </summary>
        /// <param name="entityClassName">Name of the entity class.</param>
        /// <param name="dataAccessFactory">The data access factory.</param>
        /// <param name="fileName">Name of the file.</param>
        public static void Generate(string entityClassName, IEMDataAccess dataAccessFactory, string fileName)
        {
            // A null name becomes an empty string, and each "]" is doubled so the name stays one
            // bracketed identifier. Only the schema of the result is used, and "top 1" limits the
            // fetched data to one row.
            Generate(entityClassName, dataAccessFactory.GetDBDataSet("select top 1 * from [" + (entityClassName ?? "").Replace("]", "]]") + "]", null).Tables[0].Columns, fileName);
        }

        /// <summary>
        /// Generates the specified entity class name.
        /// </summary>
        /// <param name="entityClassName">Name of the entity class.</param>
        /// <param name="c">The c.</param>
        /// <param name="fileName">Name of the file.</param>
        public static void Generate(string entityClassName, System.Data.DataColumnCollection c, string fileName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("using System;\r\n");
            sb.Append("using System.Collections.Generic;\r\n");
            sb.Append("using System.Text;\r\n");
            sb.Append("\r\n");

            sb.Append("namespace Contoso.Entities\r\n");
            sb.Append("{\r\n");
            sb.Append("    [Table(Name = \"" + entityClassName + "\")]\r\n");
            sb.Append("    public class " + entityClassName + " : Entity\r\n");
            sb.Append("    {\r\n");

            sb.Append("        static " + entityClassName + "()\r\n");
            sb.Append("        {\r\n");
            sb.Append("            RegisterType<" + entityClassName + ">();\r\n");
            sb.Append("        }\r\n");
            sb.Append("\r\n");
            sb.Append("        public " + entityClassName + "()\r\n");
            sb.Append("        {\r\n");
            sb.Append("        }\r\n");
            sb.Append("\r\n");

            // Each column's Caption is used as the property name, the Field attribute name and the
            // summary text. DataColumn returns ColumnName as the Caption when none is set.
            for (int i = 0; i <= c.Count - 1; i++)
            {
                string mvName = GetMemberVariableName(c[i].Caption);
                sb.Append("        private " + GetProperTypeName(c[i].DataType) + " " + mvName + ";\r\n");
                sb.Append("        /// <summary>\r\n");
                sb.Append("        /// " + c[i].Caption + "\r\n");
                sb.Append("        /// </summary>\r\n");
                sb.Append("        [Field(Name = \"" + c[i].Caption + "\")]\r\n");
                sb.Append("        public " + GetProperTypeName(c[i].DataType) + " " + c[i].Caption + "\r\n");
                sb.Append("        {\r\n");
                sb.Append("            get { return " + mvName + "; }\r\n");
                sb.Append("            set { " + mvName + " = value; }\r\n");
                sb.Append("        }\r\n");
                sb.Append("\r\n");
            }

            sb.Append("    }\r\n");
            sb.Append("}\r\n");
            sb.Append("\r\n");

            // File.WriteAllText replaces any existing file at this path.
            File.WriteAllText(fileName, sb.ToString(), Encoding.Default);
        }
    }
}
