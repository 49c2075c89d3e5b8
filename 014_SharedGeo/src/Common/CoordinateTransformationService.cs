/*
 * Hands out CoordinateTransformation objects for a pair of SRIDs. It caches one instance per
 * input/output pair in a per-thread dictionary, so repeated lookups on the same thread reuse it.
 * The plain and obsolete overloads both go through that cache. The overload taking a parameter
 * file bypasses it and builds a new object on every call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Shared.Core.Common;

namespace Shared.Geo.Common
{
    public static class CoordinateTransformationService
    {
        /// <summary>
        /// ThreadStatic gives each thread its own dictionary, so no locking is needed, but an
        /// instance built on one thread is not seen by another thread.
        /// </summary>
        [ThreadStatic]
        private static Dictionary<Pair<int>, CoordinateTransformation> _dicTransformation;

        private static Dictionary<Pair<int>, CoordinateTransformation> Transformations
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dicTransformation ?? (_dicTransformation = new Dictionary<Pair<int>, CoordinateTransformation>()); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CoordinateTransformation GetTransformation(int iInSrid, int iOutSrid)
        {
            var pair = new Pair<int>(iInSrid, iOutSrid);
            CoordinateTransformation result;
            // The key is the (iInSrid, iOutSrid) pair, so lookup depends on Pair<int> equality; a
            // miss constructs the transformation once and stores it for later calls on this
            // thread.
            if (!Transformations.TryGetValue(pair, out result))
            {
                result = new CoordinateTransformation(iInSrid, iOutSrid);
                Transformations.Add(pair, result);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete]
        public static CoordinateTransformation GetTransformation(int iInSrid, int iOutSrid, Func<IGeometry> cbGetGeometrySample)
        {
            // The sample callback is never invoked; the result is the same cached instance the
            // two-argument overload returns.
            return GetTransformation(iInSrid, iOutSrid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CoordinateTransformation GetTransformation(int iInSrid, int iOutSrid, string strParFile)
        {
            // Not cached: each call constructs a fresh transformation, even for a repeated pair
            // and file.
            return new CoordinateTransformation(iInSrid, iOutSrid, strParFile);
        }
    }
}
