/*
 * Holds per-column options; sorting starts enabled on every new instance until Sortable is set to
 * false.
 */
namespace MilaVan
{
    public class ControlColumnEventOp
    {
        private bool _sortable;
        public bool Sortable
        {
            get { return _sortable; }
            set { _sortable = value; }
        }
        public ControlColumnEventOp()
        {
            _sortable = true;
        }
    }
}
