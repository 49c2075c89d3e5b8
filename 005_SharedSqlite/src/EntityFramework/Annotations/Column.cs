/*
 * Attributes describing how a property maps to a database column: its name, a not-null flag and a
 * length. GeoColumn adds spatial settings on top. Its SRID is copied from a static default at
 * construction, so changing DefaultSRID affects only attributes constructed afterwards.
 */
using System;
using System.Runtime.CompilerServices;

namespace Shared.Sqlite.EntityFramework.Annotations
{
    [AttributeUsageAttribute(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class Column : Attribute
    {
        /// <summary>
        /// When omitted, the column defaults to nullable with length 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Column(string name, bool notNull = false, int length = 255)
        {
            Name = name;
            NotNull = notNull;
            Length = length;
        }

        /// <summary>
        /// Private setters keep name, flag and length fixed after construction.
        /// </summary>
        public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get;[MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public bool NotNull { [MethodImpl(MethodImplOptions.NoInlining)] get;[MethodImpl(MethodImplOptions.NoInlining)] private set; }
        
        public int Length { [MethodImpl(MethodImplOptions.NoInlining)] get;[MethodImpl(MethodImplOptions.NoInlining)] private set; }
    }

    public class GeoColumn : Column
    {
        /// <summary>
        /// Shared by every GeoColumn instance. It is 0 until DefaultSRID is assigned.
        /// </summary>
        static int s_iDefaultSRID;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeoColumn(string name, Ordinates dimensionModel, bool notNull = false) : base(name, notNull, 255)
        {
            // This is a copy taken now, and SRID's public setter can still override it per
            // instance.
            SRID = DefaultSRID;
            DimensionModel = dimensionModel;
        }

        public static int DefaultSRID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return s_iDefaultSRID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                s_iDefaultSRID = value;
            }
        }

        public int SRID { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// The constructor never sets GeometryType, so it stays null unless assigned separately.
        /// </summary>
        public EGeometryType? GeometryType { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public Ordinates? DimensionModel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    }
}
