/*
 * Holds a settable buffer size and a helper that copies an object's reflected property values into
 * one row of a two-dimensional array.
 */
using System.Reflection;

namespace Mirono.DEO.Serialization
{
    /// <summary>
    /// Serializes data entities to excel
    /// </summary>
    public class DataEntitySetToExcelSerializer : DataEntitySetSerializer
    {
        /// <summary>
        /// Defaults to 200.
        /// </summary>
        private int bufferSize = 200;

        /// <summary>
        /// Entity set buffer size
        /// </summary>
        public int BufferSize { get { return bufferSize; } set { bufferSize = value; } }

        public override void Serialize(DataEntitySet es, string fileName)
        {
        }

        /// <summary>
        /// Column i of row rowIndex receives properties[i]'s value on obj, so values needs at least
        /// properties.Length columns.
        /// </summary>
        private void FillRow<T>(T obj, PropertyInfo[] properties, object[,] values, int rowIndex)
        {
            for (int i = 0; i < properties.Length; i++)
                values[rowIndex, i] = properties[i].GetValue(obj, null);
        }
    }
}
