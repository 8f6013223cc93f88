/*
 * Maps one row of the StockAndSellManageConfig table, keyed by the integer GNID, to an object with
 * three integer mode columns and two string columns. Each property is a plain get/set over its own
 * backing field. The static constructor calls the inherited RegisterType before the type is first
 * used, and CompareTo orders instances by GNID.
 */
using Mirono.DEO;
using Mirono.DEO.Typed;

namespace MinoLix.EMData
{
    [Table(Name = "StockAndSellManageConfig")]
    public class StockAndSellManageConfig : Entity<StockAndSellManageConfig>
    {

        static StockAndSellManageConfig()
        {
            RegisterType();
        }


        private int gnid;

        /// <summary>
        /// Column: "GNID"
        /// </summary>
        [Field(Name = "GNID")]
        [Indexed]
        [PrimaryKey]
        public int GNID
        {
            get { return gnid; }
            set { gnid = value; }
        }


        /// <summary>
        /// The mode values are stored as raw ints with no range check; each is 0 on a new instance
        /// until set.
        /// </summary>
        private int bookStorageMode;

        /// <summary>
        /// Column: "BookStorageMode"
        /// </summary>
        [Field(Name = "BookStorageMode")]
        public int BookStorageMode
        {
            get { return bookStorageMode; }
            set { bookStorageMode = value; }
        }

        private int factStorageMode;

        /// <summary>
        /// Column: "FactStorageMode"
        /// </summary>
        [Field(Name = "FactStorageMode")]
        public int FactStorageMode
        {
            get { return factStorageMode; }
            set { factStorageMode = value; }
        }

        private int weightedAveragePriceMode;

        /// <summary>
        /// Column: "WeightedAveragePriceMode"
        /// </summary>
        [Field(Name = "WeightedAveragePriceMode")]
        public int WeightedAveragePriceMode
        {
            get { return weightedAveragePriceMode; }
            set { weightedAveragePriceMode = value; }
        }

        /// <summary>
        /// Both strings are kept verbatim and start null; nothing here parses DetailFieldMapping.
        /// </summary>
        private string mastField;

        /// <summary>
        /// Column: "MastField"
        /// </summary>
        [Field(Name = "MastField")]
        public string MastField
        {
            get { return mastField; }
            set { mastField = value; }
        }

        private string detailFieldMapping;

        /// <summary>
        /// Column: "DetailFieldMapping"
        /// </summary>
        [Field(Name = "DetailFieldMapping")]
        public string DetailFieldMapping
        {
            get { return detailFieldMapping; }
            set { detailFieldMapping = value; }
        }


        /// <summary>
        /// 相等成立时返回0。
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override int CompareTo(object obj)
        {
            // Subtracts the GNIDs: 2 against 9 gives -7, so this sorts first; equal keys give 0. A
            // null argument or another type throws when the cast result is read or the cast fails.
            return
                this.gnid - ((StockAndSellManageConfig)obj).gnid;

        }


    }

}
