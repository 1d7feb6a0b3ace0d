/*
 * Event data pairing an EventTrackerID with a details string, both public fields set by the
 * constructor.
 */
using System;

using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer.Util
{
    public class WISERUserActionEventArgs:EventArgs
    {
        public EventTrackerID EventId;
        public string Details;

        public WISERUserActionEventArgs( EventTrackerID eventId,string details)
        {
            EventId = eventId;
            Details = details;
        }
    }
}
