/*
 * Settings for single images built on ToolSettings: both constructors set DataPath to "Bereich"
 * and turn AutoGamma and HQResize on, the parameterless one passing a null class name.
 */
using System;
using AlvoZo.Shared;
using System.Xml.Serialization;

namespace AlvoZo.XML.Tools
{
    [Serializable]
    public class SingleImagesSettings : ToolSettings
    {
        public bool AutoGamma { get; set; }
        public bool HQResize { get; set; }
        public SingleImagesSettings() : this(null) { }
        public SingleImagesSettings(string strClassName)
            : base(strClassName)
        {
            this.DataPath = "Bereich";

            this.AutoGamma = true;
            this.HQResize = true;
        }
    }
}
