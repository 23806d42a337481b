namespace TalvaLor.DtRemainingDailyRangeV3
{
    /// <summary>
    /// The message shown while an indicator is locked. The indicators only hold a field of it.
    /// </summary>
    public class LockMessageBox
    {
    }
}
