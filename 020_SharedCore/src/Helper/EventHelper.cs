using System;
using System.Reflection;

namespace Shared.Core.Helper
{
    /// <summary>
    /// Helpers for events.
    /// </summary>
    public static class EventHelper
    {
        /// <summary>
        /// Removes every handler from every field-like event of the object (its own and its base classes').
        /// </summary>
        public static void RemoveAllEventHandlers(object obj)
        {
            if (obj == null)
                return;
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                foreach (EventInfo ev in type.GetEvents(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    FieldInfo field = type.GetField(ev.Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                    if (field != null && typeof(Delegate).IsAssignableFrom(field.FieldType))
                        field.SetValue(obj, null);
                }
            }
        }
    }
}
