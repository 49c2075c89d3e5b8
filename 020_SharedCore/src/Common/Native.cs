using System;
using System.Runtime.InteropServices;

namespace Shared.Core.Common
{
    /// <summary>
    /// Native Windows functions used by the UI.
    /// </summary>
    public static class Native
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct TRACKMOUSEEVENT
        {
            public uint cbSize;
            public uint dwFlags;
            public IntPtr hwndTrack;
            public uint dwHoverTime;
        }

        [DllImport("user32")]
        public static extern bool TrackMouseEvent(ref TRACKMOUSEEVENT lpEventTrack);

        /// <summary>Resets the floating point unit after native code changed its state.</summary>
        [DllImport("msvcrt")]
        public static extern int _fpreset();

        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr AddDllDirectory(string lpPathName);

        [DllImport("kernel32", SetLastError = true)]
        public static extern bool SetDefaultDllDirectories(uint directoryFlags);

        [DllImport("user32")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
