namespace UI.Parking.OnlineMonitoring
{
    #region 布局控制       
    /// <summary>
    /// 布局类型
    /// </summary>
    public enum LayoutType
    {
        /// <summary>
        /// 16路相同的进出口
        /// </summary>
        T16D,
        /// <summary>
        /// 8进8出：进出的数量一致，一出对应一进
        /// </summary>
        Standard,
        /// <summary>
        /// 3进3出，通用。
        /// </summary>
        Min
    }
    #endregion
}
