/*
 * Maps a string key to a list of cell control events.
 */
namespace MelsaNia.EMGrid.Rule
{
    using System.Collections.Generic;

    public class EMGridCellControlEventSet : System.Collections.Generic.Dictionary<string, List<EMGridCellControlEvent>>
    {
    }
}
