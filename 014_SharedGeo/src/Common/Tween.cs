using System;
using System.Runtime.CompilerServices;
using Shared.Core.Common;

namespace Shared.Geo.Common
{
  /// <summary>
  /// Interpolates one component between its start and end value at the current progress.
  /// </summary>
  public delegate double DTweenCompute(double dStart, double dEnd);

  /// <summary>
  /// Applies a component interpolation to every component of a value.
  /// </summary>
  public delegate T DTweenApplyProgress<T>(T start, T end, DTweenCompute cbTweenCompute);

  /// <summary>
  /// The curve a tween follows.
  /// </summary>
  public enum TweenTransition
  {
    Linear,
    Sine,
    Quad,
    Cubic
  }

  /// <summary>
  /// Which end of the curve is eased.
  /// </summary>
  public enum TweenEquation
  {
    EaseIn,
    EaseOut,
    EaseInOut
  }

  /// <summary>
  /// Easing functions: a time progress between 0 and 1 mapped to a value progress between 0 and 1.
  /// </summary>
  public static class Animation
  {
    #region types

    public delegate double DAnimation(double dProgress);

    #endregion

    #region methods

    /// <summary>
    /// The easing function of a transition and equation; without an equation the curve is eased
    /// at both ends.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DAnimation Resolve(Pair<TweenTransition, TweenEquation?> pairAnimation)
    {
      Func<double, double> cbEaseIn;
      switch (pairAnimation.V1)
      {
        case TweenTransition.Sine: cbEaseIn = p => 1.0 - Math.Cos(p * Math.PI / 2.0); break;
        case TweenTransition.Quad: cbEaseIn = p => p * p; break;
        case TweenTransition.Cubic: cbEaseIn = p => p * p * p; break;
        default: return p => p;
      }

      switch (pairAnimation.V2 ?? TweenEquation.EaseInOut)
      {
        case TweenEquation.EaseIn: return p => cbEaseIn(p);
        case TweenEquation.EaseOut: return p => 1.0 - cbEaseIn(1.0 - p);
        default: return p => p < 0.5 ? cbEaseIn(p * 2.0) / 2.0 : 1.0 - cbEaseIn((1.0 - p) * 2.0) / 2.0;
      }
    }

    #endregion
  }

  /// <summary>
  /// Interpolates values of type T over a duration along an easing function.
  /// </summary>
  public abstract class Tween<T>
  {
    #region fields

    private readonly DTweenApplyProgress<T> _cbApplyProgress;

    #endregion

    #region constructors

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected Tween(DTweenApplyProgress<T> cbApplyProgress)
    {
      _cbApplyProgress = cbApplyProgress;
    }

    #endregion

    #region methods

    /// <summary>
    /// The value at tsTime of a tween from start to end lasting tsDuration.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public T Calculate(TimeSpan tsTime, TimeSpan tsDuration, T start, T end, Animation.DAnimation cbAnimation)
    {
      double dProgress = cbAnimation(GetProgress(tsTime, tsDuration));
      return _cbApplyProgress(start, end, (dStart, dEnd) => dStart + (dEnd - dStart) * dProgress);
    }

    /// <summary>
    /// The value at tsTo, given the value previous reached at tsFrom: the rest of the way to end
    /// is covered in the share of the remaining progress that lies between tsFrom and tsTo.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public T CalculateFromPrevious(TimeSpan tsFrom, TimeSpan tsTo, TimeSpan tsDuration, T previous, T end, Animation.DAnimation cbAnimation)
    {
      double dFrom = cbAnimation(GetProgress(tsFrom, tsDuration));
      double dTo = cbAnimation(GetProgress(tsTo, tsDuration));
      double dShare = dFrom >= 1.0 ? 1.0 : (dTo - dFrom) / (1.0 - dFrom);
      return _cbApplyProgress(previous, end, (dStart, dEnd) => dStart + (dEnd - dStart) * dShare);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static double GetProgress(TimeSpan tsTime, TimeSpan tsDuration)
    {
      if (tsDuration <= TimeSpan.Zero)
        return 1.0;
      return Math.Max(0.0, Math.Min(1.0, tsTime.TotalMilliseconds / tsDuration.TotalMilliseconds));
    }

    #endregion
  }
}
