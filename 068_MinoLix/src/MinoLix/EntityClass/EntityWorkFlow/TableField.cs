/*
 * Pairs a field name with its type as two plain strings, both null until set. Neither property
 * validates or normalizes its input, so the type text is stored exactly as the caller writes it.
 */
namespace MinoLix.EntityClass.EntityWorkFlow
{
    public class TableField
    {
        private string fieldName;
        private string fieldType;

        public string FieldName
        {
            get
            {
                return this.fieldName;
            }
            set
            {
                this.fieldName = value;
            }
        }

        public string FieldType
        {
            get
            {
                return this.fieldType;
            }
            set
            {
                this.fieldType = value;
            }
        }
    }
}
