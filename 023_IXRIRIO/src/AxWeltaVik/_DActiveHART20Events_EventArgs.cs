/*
 * Plain payload holders for three HART control events: a notification code, a busy value, and a
 * result made of action, command and result codes; each constructor only copies its arguments into
 * public fields.
 */
namespace AxWeltaVik
{
    public class _DActiveHART20Events_NotifyEvent
    {
        public short whatEvent;

        public _DActiveHART20Events_NotifyEvent(short whatEvent)
        {
            this.whatEvent = whatEvent;
        }
    }

    public class _DActiveHART20Events_BusyEvent
    {
        public short iBusy;

        public _DActiveHART20Events_BusyEvent(short iBusy)
        {
            this.iBusy = iBusy;
        }
    }

    public class _DActiveHART20Events_ResultEvent
    {
        public short iCommand;
        public short iAction;
        public short iResult;

        /// <summary>
        /// Arguments come in action, command, result order, which differs from the order the fields
        /// are declared in.
        /// </summary>
        public _DActiveHART20Events_ResultEvent(short iAction, short iCommand, short iResult)
        {
            this.iAction = iAction;
            this.iCommand = iCommand;
            this.iResult = iResult;
        }
    }
}
