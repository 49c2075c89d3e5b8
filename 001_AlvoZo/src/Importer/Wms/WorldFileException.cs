using System;
using System.Runtime.CompilerServices;

namespace AlvoZo.Importer.Wms
{
    /// <summary>
    /// Exception thrown when reading a <see cref="WorldFile">World</see>
    /// </summary>
    public class WorldFileException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WorldFileException"/> class.
        /// </summary>
        /// <param name="msg">Message of the exception</param>
        /// <param name="inner">The parent exception</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WorldFileException(string msg, Exception inner) : base(msg, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorldFileException"/> class.
        /// </summary>
        /// <param name="msg">Message of the exception</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WorldFileException(string msg) : base(msg)
        {
        }
    }
}
