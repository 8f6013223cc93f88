using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
    /// <summary>
    /// A grid field of a function that carries a custom cell or row style.
    /// </summary>
    [Table(Name = "EMCustomStyleFields")]
    public class EMCustomStyleFields : Entity<EMCustomStyleFields>
    {
        static EMCustomStyleFields()
        {
            Entity<EMCustomStyleFields>.RegisterType();
        }

        private int gNID;
        [Field(Name = "GNID")]
        public int GNID
        {
            get { return gNID; }
            set { gNID = value; }
        }

        private string fieldName;
        [Field(Name = "FieldName")]
        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }
    }
}
