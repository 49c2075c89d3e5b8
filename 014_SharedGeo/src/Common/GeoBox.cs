/*
 * Holds an axis-aligned box as two corner vertices and derives its extents, its midpoint and a
 * BoundingBox from them. Width, Depth and Height subtract the lower corner from the upper one on
 * X, Y and Z. They yield decimal.MinValue while either corner is null. The bool constructor seeds
 * swapped extreme corners, and GetCenter skips Z while a corner still carries such an extreme.
 */
using Shared.Geo.Interfaces;

namespace Shared.Geo.Common
{
  public class GeoBox : IGeoBox
  {
    private IVertex m_LowerLeft;
    private IVertex m_UpperRight;

    /// <summary>
    /// Midpoint per axis as lower plus half the span, so lower (0,2) and upper (10,6) give X 5 and
    /// Y 4. Z stays 0 whenever a corner Z is decimal.MinValue or MaxValue, because the span between
    /// those extremes would overflow decimal and throw.
    /// </summary>
    public static IVertex GetCenter(IGeoBox box)
    {
      decimal x = box.LowerLeft.X + (box.UpperRight.X - box.LowerLeft.X) / 2;
      decimal y = box.LowerLeft.Y + (box.UpperRight.Y - box.LowerLeft.Y) / 2;
      decimal z = 0;
      if ((box.LowerLeft.Z != decimal.MinValue) &&
          (box.LowerLeft.Z != decimal.MaxValue) &&
          (box.UpperRight.Z != decimal.MinValue) &&
          (box.UpperRight.Z != decimal.MaxValue))
      {
        z = box.LowerLeft.Z + (box.UpperRight.Z - box.LowerLeft.Z) / 2;
      }
      return new GeoVector3(x, y, z);
    }

    public decimal Width
    {
      get
      {
        if ((this.m_LowerLeft != null) && (this.m_UpperRight != null))
        {
          return (this.m_UpperRight.X - this.m_LowerLeft.X);
        }
        return decimal.MinValue;
      }
    }

    public decimal Depth
    {
      get
      {
        if ((this.m_LowerLeft != null) && (this.m_UpperRight != null))
        {
          return (this.m_UpperRight.Y - this.m_LowerLeft.Y);
        }
        return decimal.MinValue;
      }
    }

    public decimal Height
    {
      get
      {
        if ((this.m_LowerLeft != null) && (this.m_UpperRight != null))
        {
          return (this.m_UpperRight.Z - this.m_LowerLeft.Z);
        }
        return decimal.MinValue;
      }
    }

    public GeoBox()
    {
        this.m_LowerLeft = default(GeoVector3);
        this.m_UpperRight = default(GeoVector3);
      
    }

    public GeoBox(bool bminMaxBox)
    {
        this.m_LowerLeft = default(GeoVector3);
        this.m_UpperRight = default(GeoVector3);
      // Corners start swapped, the lower one from CreateMax and the upper one from CreateMin, the
      // usual seed for a running minimum and maximum.
      if (bminMaxBox)
      {
        this.m_LowerLeft = GeoVector3.CreateMax();
        this.m_UpperRight = GeoVector3.CreateMin();
      }
    }

    public GeoBox(IVertex min, IVertex max)
    {
        this.m_LowerLeft = default(GeoVector3);
        this.m_UpperRight = default(GeoVector3);
      this.m_LowerLeft = min;
      this.m_UpperRight = max;
    }

    #region IGeoBox Interface
    public IVertex LowerLeft
    {
      get
      {
        return this.m_LowerLeft;
      }
      set
      {
        this.m_LowerLeft = value;
      }
    }

    public IVertex UpperRight
    {
      get
      {
        return this.m_UpperRight;
      }
      set
      {
        this.m_UpperRight = value;
      }
    }

    

    /// <summary>
    /// Each corner goes through GeoTools.ToVector3 before the BoundingBox is built.
    /// </summary>
    public BoundingBox ToBoundingBox()
    {
        return new BoundingBox(GeoTools.ToVector3(this.LowerLeft), GeoTools.ToVector3(this.UpperRight));

    }
    #endregion


    public override string ToString()
    {
        return "{ " + m_LowerLeft.ToString() + " | " + m_UpperRight.ToString() + " }";
    }
  }
}
