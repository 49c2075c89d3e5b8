using System.Collections.Generic;
using AlvoZo.NET;

namespace AlvoZo.XML
{
    /// <summary>
    /// The standard object structures, by name.
    /// </summary>
    public static class AlvoZoObject
    {
        private static readonly Dictionary<string, int> _dicStandardStructures = new Dictionary<string, int>
        {
            // The object type that a new project starts with (AlvoZoProject.ObjectType).
            { "Marker", 0 }
        };

        /// <summary>
        /// Returns the type id of a standard object structure, or -1 for an unknown name.
        /// </summary>
        public static int GetStandardStructureId(string strName)
        {
            int iId;
            return _dicStandardStructures.TryGetValue(strName, out iId) ? iId : -1;
        }
    }

    /// <summary>
    /// The standard feature structures, by name; a feature is drawn as the engine's measurement
    /// of that type.
    /// </summary>
    public static class AlvoZoFeature
    {
        private static readonly Dictionary<string, int> _dicStandardStructures = new Dictionary<string, int>
        {
            { "twoPointLine", AlvoZoNET.MT_DISTANCE }
        };

        /// <summary>
        /// Returns the type id of a standard feature structure, or -1 for an unknown name.
        /// </summary>
        public static int GetStandardStructureId(string strName)
        {
            int iId;
            return _dicStandardStructures.TryGetValue(strName, out iId) ? iId : -1;
        }
    }
}
