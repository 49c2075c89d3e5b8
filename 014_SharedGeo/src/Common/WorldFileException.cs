/*
 * Defines an exception that adds nothing to Exception beyond its own type. It can be built from a
 * message alone or from a message and an inner exception.
 */
using System;
using System.Runtime.CompilerServices;
using Shared.Core.Common;
using SlimMath;

namespace Shared.Geo.Common
{
  public class WorldFileException : Exception
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public WorldFileException(string msg, Exception inner)
      : base(msg, inner)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public WorldFileException(string msg)
      : base(msg)
    {
    }
  }
}
