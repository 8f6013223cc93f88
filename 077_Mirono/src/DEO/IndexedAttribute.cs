/*
 * Attribute with no members, used only as a marker.
 */
using System;

namespace Mirono.DEO {
    public class IndexedAttribute : Attribute {
    }
}
