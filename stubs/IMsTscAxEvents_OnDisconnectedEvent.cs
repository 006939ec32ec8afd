// Stand-in for the Windows Remote Desktop ActiveX control: the argument and handler types of its
// OnDisconnected event, which exist only on Windows.
using System;

namespace AxMSTSCLib
{
    /// <summary>
    /// Arguments of OnDisconnected: discReason is the control's disconnect reason code.
    /// </summary>
    public class IMsTscAxEvents_OnDisconnectedEvent
    {
        public Int32 discReason;

        public IMsTscAxEvents_OnDisconnectedEvent(Int32 discReason)
        {
            this.discReason = discReason;
        }
    }

    public delegate void IMsTscAxEvents_OnDisconnectedEventHandler(Object sender, IMsTscAxEvents_OnDisconnectedEvent e);
}
