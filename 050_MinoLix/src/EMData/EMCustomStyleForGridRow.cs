/*
 * Maps one row of the EMCustomStyleForGridRow table to a typed entity. It has the same columns as
 * EMCustomStyleForGridCell except FieldName, and each property only passes through its backing
 * field.
 */
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
    [Table(Name = "EMCustomStyleForGridRow")]
    public class EMCustomStyleForGridRow : Entity<EMCustomStyleForGridRow>
    {
        /// <summary>
        /// Runs once before the type is first used, so registration comes before any instance.
        /// </summary>
        static EMCustomStyleForGridRow()
        {
            Entity<EMCustomStyleForGridRow>.RegisterType();
        }

        /// <summary>
        /// RowId starts at 0, while Expression, FieldValMap and StyleConfig start as null.
        /// </summary>
        private int rowId = 0;
        [Field(Name = "RowId")]
        public int RowId
        {
            get { return rowId; }
            set { rowId = value; }
        }

        private int gNID;
        [Field(Name = "GNID")]
        public int GNID
        {
            get { return gNID; }
            set { gNID = value; }
        }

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
