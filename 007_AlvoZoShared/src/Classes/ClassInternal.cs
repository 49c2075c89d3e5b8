using System;
using System.Drawing;
using System.Drawing.Drawing2D;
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
    
    }
    

}
