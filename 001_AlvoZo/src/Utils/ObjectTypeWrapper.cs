/*
 * Wraps an object type code so it displays as the text ObjectsForm.GetObjectTypeString gives for
 * it; unlike MeasurementTypeWrapper it does not override Equals, so two wrappers compare by
 * reference.
 */
namespace AlvoZo.Utils
{
    using System.Runtime.CompilerServices;

    using AlvoZo.UI.Tools.Objects;

    internal class ObjectTypeWrapper
    {
        private readonly int _iType;

        public int Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _iType;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectTypeWrapper(int iType)
        {
            _iType = iType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return ObjectsForm.GetObjectTypeString(_iType);
        }
    }
}
