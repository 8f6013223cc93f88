/*
 * Sorts DataEntity items in ascending order of EMSort by casting both to FormInputUIControl and
 * subtracting their EMSort values.
 */
using System.Collections.Generic;
using System.Collections;

using MinoLix.EMData;

using Mirono.DEO.Typed;
using MinoLix.Util.DS;

namespace BusinessLogic.UI.Controls
{
    /// <summary>
    /// 提供按EMSort，即显示顺序进行比较，升序
    /// </summary>
    class FormInputUIControlEMSortCompararer : IComparer<Mirono.DEO.DataEntity>
    {
        #region IComparer<DataEntity> 成员

        public int Compare(Mirono.DEO.DataEntity x, Mirono.DEO.DataEntity y)
        {
            // Example: EMSort 3 against 7 gives -4, so x sorts before y, and equal values give 0.
            return
                ((FormInputUIControl)x).EMSort - ((FormInputUIControl)y).EMSort ;
        }

        #endregion
    }
}
