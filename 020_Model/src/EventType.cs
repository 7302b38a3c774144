namespace Model
{
    /// <summary>
    /// 事件类型（EventRecord.eventType 中保存其名称）
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// The summary says the name is what gets saved, so renaming a member stops it matching
        /// stored records.
        /// </summary>
        Unknown, CarIn, CarOut, CarOutNoRecord, ADDCAR, DelParkIn, Event_CarOut, StartAgain, ExitAgain,
        FuzzyComparisonBox, ModifyCarNo, ModifyMoney, SpecialCarHandle, StationClip, VirtualSpotIn,
        免费车收费收费, 出场待收费, 月卡过期禁止入场, 月卡过期禁止出场, 月租车过期放行, 正常出场, 访客车辆进场
    }

    /// <summary>
    /// 事件方向：0入场 1出场
    /// </summary>
    public enum EventDirection
    {
        /// <summary>
        /// The values are pinned to 0 and 1 to match the int eventDirection in EventRecordModel.
        /// </summary>
        In = 0,
        Out = 1
    }
}
