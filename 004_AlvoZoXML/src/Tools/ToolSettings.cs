/*
 * Base settings for a tool: a class name, set through the constructor or property, and a data path
 * that derived settings set to the standard category.
 */
using System;
using System.Runtime.CompilerServices;

namespace AlvoZo.XML.Tools
{
    [Serializable]
    public class ToolSettings
    {
        /// <summary>
        /// Default category name; derived constructors assign it to DataPath and use it when
        /// creating default category properties.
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
            ClassName = strClassName;
        }
        
        public string ClassName { [MethodImpl(MethodImplOptions.NoInlining)] get { return _strClassName; } [MethodImpl(MethodImplOptions.NoInlining)] set { _strClassName = value; } }
        public string DataPath { [MethodImpl(MethodImplOptions.NoInlining)] get { return _strDataPath; } [MethodImpl(MethodImplOptions.NoInlining)] set { _strDataPath = value; } }
    }
}
