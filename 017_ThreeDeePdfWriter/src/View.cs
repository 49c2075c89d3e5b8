using System;

using iTextSharp.text;

namespace ThreeDeePdfWriter
{
    /// <summary>
    /// Every property has a private setter and no assignment appears in this class, so every
    /// property stays at its default.
    /// </summary>
    public class View
    {
        public string Name { get; private set; }
        public Single[] C2W { get; private set; }
        public Single? Co { get; private set; }
        public BaseColor BgColor { get; private set; }
        public Vector Position { get; private set; }
        public Vector Target {  get; private set; }
    }
}
