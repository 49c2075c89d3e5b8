/*
 * Gives typed, culture-aware access to the assembly's embedded string table named
 * AlvoZo.XML.Properties.Resources. One shared ResourceManager is created on first use, and each
 * string property looks up its key through it using the culture held in Culture.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace AlvoZo.XML.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Resources()
        { }

        #endregion Constructors

        #region Properties

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Built on the first read and cached in the static field, so every later read
                // reuses the same manager.
                if(object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp =
                        new global::System.Resources.ResourceManager("AlvoZo.XML.Properties.Resources",
                                                                     typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => resourceCulture;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => resourceCulture = value;
        }

        /// <summary>
        /// Returns the text stored under the key strUnnamed, or null if no resource with that key
        /// exists for the culture or its fallbacks.
        /// </summary>
        internal static string strUnnamed { [MethodImpl(MethodImplOptions.NoInlining)] get => ResourceManager.GetString("strUnnamed", resourceCulture); }

        internal static string strNewProject { [MethodImpl(MethodImplOptions.NoInlining)] get => ResourceManager.GetString("strNewProject", resourceCulture); }

        #endregion Properties

        #region Declarations

        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        #endregion Declarations
    }
}
