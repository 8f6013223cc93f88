/*
 * Maps one row of the EMCustomStyleForGridCell table to a typed entity whose properties carry a
 * row id, a field name, a GNID and three strings: Expression, FieldValMap and StyleConfig. Each
 * property only reads or writes its backing field, so nothing is parsed or checked here.
 */
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
    [Table(Name = "EMCustomStyleForGridCell")]
    public class EMCustomStyleForGridCell : Entity<EMCustomStyleForGridCell>
    {
        /// <summary>
        /// A static constructor runs once, before the type is first used, so RegisterType is called
        /// before any instance exists or any static member is touched.
        /// </summary>
        static EMCustomStyleForGridCell()
        {
            Entity<EMCustomStyleForGridCell>.RegisterType();
        }

        /// <summary>
        /// A new entity starts with RowId 0 and FieldName "", but the three text properties start
        /// as null.
        /// </summary>
        private int rowId = 0;
        [Field(Name = "RowId")]
        public int RowId
        {
            get { return rowId; }
            set { rowId = value; }
        }

        private string fieldName = "";
        [Field(Name = "FieldName")]
        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }

        private int gNID;
        [Field(Name = "GNID")]
        public int GNID
        {
            get { return gNID; }
            set { gNID = value; }
        }

        /// <summary>
        /// Expression, FieldValMap and StyleConfig are kept as raw strings, exactly as assigned.
        /// </summary>
        private string expression;
        [Field(Name = "Expression")]
        public string Expression
        {
            get { return expression; }
            set { expression = value; }
        }

        private string fieldValMap;
        [Field(Name = "FieldValMap")]
        public string FieldValMap
        {
            get { return fieldValMap; }
            set { fieldValMap = value; }
        }

        private string styleConfig;
        [Field(Name = "StyleConfig")]
        public string StyleConfig
        {
            get { return styleConfig; }
            set { styleConfig = value; }
        }
    }
}
