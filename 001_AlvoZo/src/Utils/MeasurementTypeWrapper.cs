/*
 * Wraps an integer measurement type code so it shows as localized text from the resources and
 * compares by its code, which lets it stand as an item in lists or dictionaries where two wrappers
 * for the same code must match.
 */
namespace AlvoZo.Utils
{
    using System.Runtime.CompilerServices;

    using AlvoZo.Properties;

    internal class MeasurementTypeWrapper
    {
        /// <summary>
        /// Set only in the constructor, which keeps the hash stable while the wrapper sits in a
        /// dictionary.
        /// </summary>
        private readonly int _iType;

        public int Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _iType;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MeasurementTypeWrapper(int iType)
        {
            _iType = iType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // True only for another MeasurementTypeWrapper with the same code; null or any other
            // type, even a plain int 3, gives false against a wrapper for 3.
            return (obj is MeasurementTypeWrapper) && (((MeasurementTypeWrapper)obj).Type == Type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Hashes the code alone, matching Equals, so equal wrappers land in the same
            // dictionary bucket.
            return Type.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Codes 0 through 15 each have a text except 7; 7, negative codes and codes above 15
            // leave the switch without returning.
            switch (_iType)
            {
                case 8:
                    {
                        return Resources.strMeasurementPoint;
                    }
                case 12:
                    {
                        return Resources.strMeasurementRadialPoint;
                    }
                case 9:
                    {
                        return Resources.strMeasurementOffsetPoint;
                    }
                case 10:
                    {
                        return Resources.strMeasurementPlumbedPoint;
                    }
                case 3:
                    {
                        return Resources.strMeasurementPoints;
                    }
                case 6:
                    {
                        return Resources.strMeasurementOrientedPoint;
                    }
                case 0:
                    {
                        return Resources.strMeasurementDistance;
                    }
                case 11:
                    {
                        return Resources.strMeasurementPlumbedDistance;
                    }
                case 1:
                    {
                        return Resources.strMeasurementHeight;
                    }
                case 4:
                    {
                        return Resources.strMeasurementOrthogonalDistance;
                    }
                case 2:
                    {
                        return Resources.strMeasurementArea;
                    }
                case 5:
                    {
                        return Resources.strMeasurementPath;
                    }
                case 13:
                    {
                        return Resources.strMeasurementOrthogonalMinMax;
                    }
                case 14:
                    {
                        return Resources.strMeasurementCircle;
                    }
                case 15:
                    {
                        return Resources.strMeasurementRectangle;
                    }
            }
            // Unmapped codes show object's default text, the full type name, rather than the
            // number.
            return base.ToString();
        }
    }
}
