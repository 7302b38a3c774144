namespace UI.CR
{
    /// <summary>The notice bar of the monitoring window: rolls the park's notices (see LabelEx).</summary>
    public class RollingBoard : LabelEx { }
}
