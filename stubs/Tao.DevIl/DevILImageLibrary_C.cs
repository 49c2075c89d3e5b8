// Stand-in for the DevILImageLibrary_C helper that came with the project's Tao.DevIl build (not
// served): the one lock that guards DevIL's global state, a once-only start of DevIL, the
// compression mode of saved images and the error check that 011 and 002 call.
using System.Collections.Generic;

namespace Tao.DevIl
{
    /// <summary>
    /// Process-wide DevIL helpers. DevIL keeps one bound image and one error stack for the process,
    /// so callers run their Il/Ilu calls under <see cref="lockDevIL"/>.
    /// </summary>
    public static class DevILImageLibrary_C
    {
        /// <summary>How saved images are compressed.</summary>
        public enum CompressionMode
        {
            Normal,
            High,
            DDS
        }

        #region Fields

        public static readonly object lockDevIL = new object();

        private static bool _bInitialized;

        #endregion

        #region Methods

        /// <summary>
        /// Starts DevIL and its utility library, once per process.
        /// </summary>
        public static void InitDevIL()
        {
            lock (lockDevIL)
            {
                if (_bInitialized)
                    return;
                Il.ilInit();
                Ilu.iluInit();
                _bInitialized = true;
            }
        }

        /// <summary>
        /// Normal saves fast, High spends time and memory on quality, DDS compresses the data
        /// (DXTn, chosen by IL_DXTC_FORMAT).
        /// </summary>
        public static void SetCompressionMode(CompressionMode mode)
        {
            switch (mode)
            {
                case CompressionMode.Normal:
                    Il.ilHint(Il.IL_MEM_SPEED_HINT, Il.IL_FASTEST);
                    Il.ilHint(Il.IL_COMPRESSION_HINT, Il.IL_NO_COMPRESSION);
                    break;
                case CompressionMode.High:
                    Il.ilHint(Il.IL_MEM_SPEED_HINT, Il.IL_LESS_MEM);
                    Il.ilHint(Il.IL_COMPRESSION_HINT, Il.IL_NO_COMPRESSION);
                    break;
                case CompressionMode.DDS:
                    Il.ilHint(Il.IL_COMPRESSION_HINT, Il.IL_USE_COMPRESSION);
                    break;
            }
        }

        /// <summary>
        /// Reads DevIL's pending errors. With bThrow set, pending errors or a failed call
        /// (bSuccess false) throw a DevILException naming them; otherwise they are cleared.
        /// </summary>
        public static void CheckError(bool bSuccess, bool bThrow)
        {
            List<string> listErrors = new List<string>();
            int iError;
            while ((iError = Il.ilGetError()) != Il.IL_NO_ERROR)
                listErrors.Add(Ilu.iluErrorString(iError));

            if (!bThrow)
                return;
            if (listErrors.Count > 0)
                throw new DevILException(string.Join("; ", listErrors));
            if (!bSuccess)
                throw new DevILException("DevIL call failed");
        }

        #endregion
    }
}
