using System;
using System.Runtime.CompilerServices;

namespace AlvoZo.XML.Tools
{
    [Serializable]
    public class ToolSettings
    {
        /// <summary>
        /// Shared default name used for new category properties and as the starting DataPath of
        /// derived settings.
        /// </summary>
        public const string StandardCategory = "<Standard>";
        private string _strClassName;
        private string _strDataPath;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ToolSettings()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal ToolSettings(string strClassName)
        {
            // The class name identifies which tool these settings belong to.
            ClassName = strClassName;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ClassName { get { return _strClassName; } set { _strClassName = value; } }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string DataPath { get { return _strDataPath; } set { _strDataPath = value; } }
    }
}
