using System;
using System.Linq;
using System.Runtime.CompilerServices;
namespace System.Runtime.CompilerServices
{
    //
    // Summary:
    //     Prevents the IL Disassembler (Ildasm.exe) from disassembling an assembly.

    public sealed class SuppressIldasmAttribute : Attribute
    {

        /// <summary>
        /// Marker attribute with no members; its effect depends only on tools that look for it by
        /// name.
        /// </summary>
        public SuppressIldasmAttribute()
        {
        }
    }
}
