namespace IXRIRIO.PureBaseTools
{
    // Kinds of log lines; a kind is passed as the priority of a log line (IT_ERROR = 0, the normal level).
    public class CLog
    {
        public enum InformationTypeEnum
        {
            IT_ERROR = 0
        }
    }
}
