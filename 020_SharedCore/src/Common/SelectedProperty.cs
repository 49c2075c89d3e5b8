using System.Reflection;

namespace Shared.Core.Common
{
    /// <summary>
    /// A property selected by a lambda such as x => x.Name (see CoreTools.GetProperty).
    /// </summary>
    public class SelectedProperty<T, TP>
    {
        public SelectedProperty(PropertyInfo property, bool bAreParentAndRootTheSame)
        {
            Property = property;
            AreParentAndRootTheSame = bAreParentAndRootTheSame;
        }

        public PropertyInfo Property { get; private set; }

        public string PropertyName
        {
            get { return Property.Name; }
        }

        /// <summary>True if the property belongs to the lambda's parameter itself (x => x.A, not x => x.A.B).</summary>
        public bool AreParentAndRootTheSame { get; private set; }
    }
}
