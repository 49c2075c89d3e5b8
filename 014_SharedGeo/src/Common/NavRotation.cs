/*
 * Serializable NavTween step carrying a horizontal and a vertical value, each a plain double kept
 * in a backing field and exposed through a read/write property that XML serialization picks up.
 */
using System;
using System.Xml.Serialization;
using SlimMath;

namespace Shared.Geo.Common
{
  [Serializable]
  public class NavRotation : NavTween
  {
    double _dHorizontal;
    public double Horizontal
    {
      get
      {
        return _dHorizontal;
      }
      set
      {
        _dHorizontal = value;
      }
    }
    double _dVertical;
    public double Vertical
    {
      get
      {
        return _dVertical;
      }
      set
      {
        _dVertical = value;
      }
    }

    public override void Navigate(TimeSpan tsFrom, TimeSpan tsTo, ref Vector3d vecPosition, ref Vector3d vecDirection)
    {
    }
  }
}
