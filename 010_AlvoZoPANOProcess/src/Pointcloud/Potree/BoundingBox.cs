/*
 * Keeps an axis-aligned 3D box that grows as Update is given points, and compares boxes by their
 * six bounds.
 */
using System;

namespace AlvoZo.PANOProcess.Pointcloud.Potree
{
  public class BoundingBox
  {
    public double minX;
    public double minY;
    public double minZ;

    public double maxX;
    public double maxY;
    public double maxZ;

    /// <summary>
    /// Starts inverted, with min at MaxValue and max at MinValue, so the first Update sets every
    /// bound to that point; a box never updated keeps these extremes.
    /// </summary>
    public BoundingBox()
    {
      minX = minY = minZ = double.MaxValue;
      maxX = maxY = maxZ = double.MinValue;
    }

    public void Update(double x, double y, double z)
    {
      if(x < minX) minX = x;
      if(y < minY) minY = y;
      if(z < minZ) minZ = z;

      if(x > maxX) maxX = x;
      if(y > maxY) maxY = y;
      if(z > maxZ) maxZ = z;
    }

    public double[] ToArray()
    {
      // Order is max X, Y, Z, then min X, Y, Z; e.g. points (1,2,3) and (4,5,6) give
      // {4,5,6,1,2,3}.
      return new double[] { maxX, maxY, maxZ, minX, minY, minZ };
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
        return false;

      // Any other type, subclasses included, falls back to reference equality.
      if(obj.GetType() != typeof(BoundingBox))
        return base.Equals(obj);

      BoundingBox other = obj as BoundingBox;

      if(minX == other.minX && minY == other.minY && minZ == other.minZ)
        if(maxX == other.maxX && maxY == other.maxY && maxZ == other.maxZ)
          return true;

      return false;
    }


    public static bool operator ==(BoundingBox b1, BoundingBox b2)
    {
      if (ReferenceEquals(b1, b2))
        return true;

      if (ReferenceEquals(b1, null))
        return false;

      return b1.Equals(b2);
    }

    public static bool operator !=(BoundingBox b1, BoundingBox b2)
    {
      if (ReferenceEquals(b1, b2))
        return false;

      if (ReferenceEquals(b1, null))
        return true;

      return !b1.Equals(b2);
    }

  }
}
