/*
 * Interpolates double-precision vectors by running the tween computation on X, Y and Z separately,
 * with no precision loss.
 */
using System.Runtime.CompilerServices;
using Shared.Core.Common;
using SlimMath;

namespace Shared.Geo.Common
{
  public class Vector3dTween : Tween<Vector3d>
  {
    #region types 

    private static readonly DTweenApplyProgress<Vector3d>
      _cbApplyProgress = Tween;

    #endregion

    #region fields

    /// <summary>
    /// Shared instance for callers that need no tween of their own; the public constructor still
    /// allows separate ones.
    /// </summary>
    public static readonly Vector3dTween Instance = new Vector3dTween();

    #endregion

    #region constructors

    public Vector3dTween() : base(_cbApplyProgress) { }

    #endregion

    #region methods

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static Vector3d Tween(Vector3d start, Vector3d end, DTweenCompute cbTweenCompute)
    {
      return new Vector3d
      {
        X = cbTweenCompute(start.X, end.X),
        Y = cbTweenCompute(start.Y, end.Y),
        Z = cbTweenCompute(start.Z, end.Z)
      };
    }

    #endregion
  }
}
