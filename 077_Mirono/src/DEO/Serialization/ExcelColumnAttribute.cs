/*
 * Attribute holding a column Name and Width, set as named arguments; an unset Width stays 0 and an
 * unset Name stays null.
 */
using System;

namespace Mirono.DEO.Serialization {
    /*
     * Excel serialization attributes
     */
    class ExcelColumnAttribute : Attribute {
        public string Name { get { return this.name; } set { this.name = value; } }
        public int Width { get { return this.width; } set { this.width = value; } }

        private string name;
        private int width;
    }
}
