namespace Model
{
    /// <summary>
    /// 门禁时间段组
    /// </summary>
    public class TimeTeam
    {
    }
}
