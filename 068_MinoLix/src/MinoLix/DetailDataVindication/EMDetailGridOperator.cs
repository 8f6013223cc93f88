/*
 * Saves and loads detail grid data through TempDataStoreOp, which the constructor prepares by
 * calling InitalDataStoreOperate on the VelriLio base. Store failures become exceptions that carry
 * the store's message.
 */
using System;
using System.Data;
using MinoLix.BeldeVex;

namespace MinoLix.DetailDataVindication
{
    public class EMDetailGridOperator : VelriLio
    {
        public EMDetailGridOperator()
            : base()
        {
            this.InitalDataStoreOperate();
        }

        public bool SaveDetailGridData(DataSet DetailGridData)
        {
            bool bo = false;
            string message = "";

            bo = this.TempDataStoreOp.Save(DetailGridData, out message);
            // A false from Save throws, so this method only ever returns true.
            if (bo == false)
            {
                throw new Exception(message);
            }
            return bo;
        }

        public void InitalTempOperatorData(DataSet ds)
        {
            this.InitalOperDS(ds);
        }

        public DataSet LoadHistoryDetailGridData()
        {
            DataSet HistoryData = new DataSet();
            string message = "";
            HistoryData = this.TempDataStoreOp.Load(out message);
            // A failed load is detected by a non-empty message, not by the returned DataSet.
            if (!string.IsNullOrEmpty(message))
            {
                throw new Exception(message);
            }
            return HistoryData;
        }
    }
}
