using System;

namespace BSPEngine
{
    public class LineReceivedEventArgs : EventArgs
    {
    }
}
