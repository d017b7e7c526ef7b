/*
 * Declares three event handler delegate types, for busy, notify and result events, each receiving
 * the sender and a matching event argument object.
 */
namespace AxWeltaVik
{
    using System.Windows.Forms;
    using System.Security.Permissions;

    public delegate void _DActiveHART20Events_BusyEventHandler(object sender, _DActiveHART20Events_BusyEvent e);
    public delegate void _DActiveHART20Events_NotifyEventHandler(object sender, _DActiveHART20Events_NotifyEvent e);
    public delegate void _DActiveHART20Events_ResultEventHandler(object sender, _DActiveHART20Events_ResultEvent e);
}
