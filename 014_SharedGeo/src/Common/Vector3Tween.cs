/*
 * Interpolates single-precision vectors by running the tween computation on X, Y and Z separately
 * and casting each result to float.
 */
using System.Runtime.CompilerServices;
using Shared.Core.Common;
using SlimMath;

namespace Shared.Geo.Common
{
  public class Vector3Tween : Tween<Vector3>
  {
    #region types 

    /// <summary>
    /// Static, so one delegate is shared by every instance.
    /// </summary>
    private static readonly DTweenApplyProgress<Vector3>
      _cbApplyProgress = Tween;

    #endregion

    #region constructors

    public Vector3Tween() : base(_cbApplyProgress) { }

    #endregion

    #region methods

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static Vector3 Tween(Vector3 start, Vector3 end, DTweenCompute cbTweenCompute)
    {
      return new Vector3
      {
        X = (float)cbTweenCompute(start.X, end.X),
        Y = (float)cbTweenCompute(start.Y, end.Y),
        Z = (float)cbTweenCompute(start.Z, end.Z)
      };
    }

    #endregion
  }
}
