/*
 * Holds one cell control event, pairing a DrataFenEventType with an event name. The constructor
 * sets both, and the read-write properties can replace either one later.
 */
namespace MelsaNia.EMGrid.Rule
{
    using MelsaNia.DrataFen.Rule;

    public class EMGridCellControlEvent
    {
        private DrataFenEventType _cellEventType;
        private string _cellEventName;

        public DrataFenEventType CellEventType
        {
            get { return _cellEventType; }
            set { _cellEventType = value; }
        }

        public string CellEventName
        {
            get { return _cellEventName; }
            set { _cellEventName = value; }
        }

        public EMGridCellControlEvent(DrataFenEventType eventType, string cellEventName)
        {
            _cellEventType = eventType;
            _cellEventName = cellEventName;
        }

    }
}
