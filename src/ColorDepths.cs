using System;

namespace WinRDP
{
    /// <summary>
    /// Colour depth of the remote session; each value is the bits per pixel that the remote
    /// desktop control takes.
    /// </summary>
    enum ColorDepths
    {
        TrueColor16 = 16,
        TrueColor24 = 24,
        TrueColor32 = 32
    }
}
