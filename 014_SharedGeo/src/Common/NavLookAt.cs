/*
 * Turns a view direction toward a fixed target point over time as a serializable NavTween step;
 * Navigate aims from the current position at LookAt, snapping there once tsTo reaches
 * RotationDuration and otherwise easing from the present direction through Vector3dTween.
 */
using System;
using System.Xml.Serialization;
using SlimMath;

namespace Shared.Geo.Common
{
  [Serializable]
  public class NavLookAt : NavTween
  {
    Vector3d _lookAt;
    /// <summary>
    /// XML serialization skips this property and stores the point through LookAtGeo instead.
    /// </summary>
    [XmlIgnore]
    public Vector3d LookAt 
    { 
      get
      {
        return _lookAt;
      }

      set
      {
        _lookAt = value;
      }
    }
    public GeoVector3 LookAtGeo
    {
      get
      {
        return new GeoVector3(LookAt);
      }

      set
      {
        LookAt = value.ToVector3d();
      }
    }

    TimeSpan _tsRotation;
    public TimeSpan RotationDuration
    {
      get
      {
        if (_tsRotation > Duration)
        {
          TimeSpan ts = Duration;
        }
        // The getter returns a third of the stored span, so a value set as 3000 ms reads back as
        // 1000 ms.
        TimeSpan rv = TimeSpan.FromMilliseconds(_tsRotation.TotalMilliseconds / 3.0);
        return rv;
      }
      set
      {
        _tsRotation = value;
      }
    }

    public override void Navigate(TimeSpan tsFrom, TimeSpan tsTo, ref Vector3d vecPosition, ref Vector3d vecDirection)
    {
      Vector3d vecNavDirection = LookAt - vecPosition;
      vecNavDirection.Normalize();
      if (tsTo >= RotationDuration)
      {
        vecDirection = vecNavDirection;
      }
      else
      {
        vecDirection.Normalize();
        vecDirection = Vector3dTween.Instance.CalculateFromPrevious(tsFrom, tsTo, RotationDuration, vecDirection, vecNavDirection, GetTweenAnimation());
        vecDirection.Normalize();
      }
    }
  }
}
