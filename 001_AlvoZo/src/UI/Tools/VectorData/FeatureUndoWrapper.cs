/*
 * Holds a pair of feature lists, Delete and Insert, set once in the constructor and only read
 * afterwards, since both setters are private.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace AlvoZo.UI.Tools.VectorData
{
    public class FeatureUndoWrapper
    {
        private List<FeatureWrapper> _listDelete;
        private List<FeatureWrapper> _listInsert;

        public List<FeatureWrapper> Delete
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _listDelete; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _listDelete = value; }
        }

        public List<FeatureWrapper> Insert
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _listInsert; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _listInsert = value; }
        }

        /// <summary>
        /// Keeps the given list references themselves, with no copy or null check, so later changes
        /// to either list show through.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FeatureUndoWrapper(List<FeatureWrapper> listDelete, List<FeatureWrapper> listInsert)
        {
            Delete = listDelete;
            Insert = listInsert;
        }
    }
}
