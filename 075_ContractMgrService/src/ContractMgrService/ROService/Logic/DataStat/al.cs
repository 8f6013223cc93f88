namespace ContractMgrService.ROService.Logic.DataStat
{
    /// <summary>
    /// One point of a chart series that FlashChartDAO groups in memory: the X value of the group and the
    /// value summed or counted for it.
    /// </summary>
    class al<TDataTime, TVal>
    {
        public al(TDataTime dataTime, TVal val)
        {
            DataTime = dataTime;
            Val = val;
        }

        public TDataTime DataTime { get; private set; }

        public TVal Val { get; private set; }
    }
}
