using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using Shared.Geo.Interfaces;

namespace AlvoZo.Shared.Classes
{
    /// <summary>
    /// Parameterless void callback, declared here so callers on .NET 4.0 share one delegate shape
    /// across modules.
    /// </summary>
    public delegate void Func();

    public delegate void FuncIn<in T>(T value);

    public delegate void FuncIn<in T1, in T2>(T1 value1, T2 value2);

    public delegate TResult FuncOut<out TResult, in T>(T value);

    public delegate TResult FuncOut<out TResult, in T1, in T2>(T1 value1, T2 value2);

    public delegate TResult Func<in T, out TResult>(T value);

    /// <summary>
    /// Flags enum, so options combine bitwise; Default equals None, meaning no Roman numeral
    /// handling.
    /// </summary>
    [Flags]
    public enum NaturalComparerOptions
    {
        None = 0,
        /// <summary>
        /// When set, the natural comparer may treat Roman numerals as numbers rather than plain
        /// text.
        /// </summary>
        RomanNumbers = 1,
        Default = None
    }

    /// <summary>
    /// Printer page area plus the hard margins, in device units as reported by GetDeviceCaps.
    /// </summary>
    public class PrinterBounds {
        public readonly int HardMarginLeft;
        public readonly int HardMarginTop;
        /// <summary>
        /// Bounds is a mutable field, unlike the readonly hard margins, so callers may adjust it.
        /// </summary>
        public Rectangle Bounds;

        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
        private static extern int GetDeviceCaps(IntPtr hdc, int capindex);

        private const int PHYSICALOFFSETX = 112;
        private const int PHYSICALOFFSETY = 113;

        /// <summary>
        /// The page's margin bounds moved by the hard margins, in 1/100 inch, so they can be drawn
        /// with the page's graphics, whose origin is the printable area's corner. Only Windows has
        /// GetDeviceCaps; elsewhere the page settings give the hard margins.
        /// </summary>
        public PrinterBounds(PrintPageEventArgs e)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                IntPtr hdc = e.Graphics.GetHdc();
                HardMarginLeft = GetDeviceCaps(hdc, PHYSICALOFFSETX);
                HardMarginTop = GetDeviceCaps(hdc, PHYSICALOFFSETY);
                e.Graphics.ReleaseHdc(hdc);
                // device pixels to 1/100 inch
                HardMarginLeft = (int)(HardMarginLeft * 100.0 / e.Graphics.DpiX);
                HardMarginTop = (int)(HardMarginTop * 100.0 / e.Graphics.DpiY);
            }
            else
            {
                HardMarginLeft = (int)e.PageSettings.HardMarginX;
                HardMarginTop = (int)e.PageSettings.HardMarginY;
            }
            Bounds = e.MarginBounds;
            Bounds.Offset(-HardMarginLeft, -HardMarginTop);
        }
    
    }
    

}
