/*
 * Keeps one point in two forms: a float model vector and a double geo vector, each computed from
 * the other only when it is read. Static state set through SetTransformation (an SRID and a geo
 * offset), plus the chosen up axis, is shared by every instance and drives both conversions, so
 * SetTransformation must run before any conversion. Setters and constructors store one form and
 * mark the other stale. Arithmetic operators work in whichever form their operand type belongs to,
 * while equality and hashing compare geo forms.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Shared.Geo.Interfaces;
using SlimMath;
using Shared.Core.Common;

#pragma warning disable 156

namespace Shared.Geo.Common {
	[Serializable]
	public class Location : ICloneable {
		/// <summary>
		/// Shared by every instance; the list overload of SetTransformation passes it back
		/// unchanged.
		/// </summary>
		[NonSerialized]
		internal static int s_iSRID;

		/// <summary>
		/// Geo-space offset: added in TransformGeo and subtracted in TransformModel. With Y up, its
		/// Y and Z are applied to the swapped axes.
		/// </summary>
		[NonSerialized]
		internal static GeoVector3 s_vecTransformation;

		/// <summary>
		/// Becomes true only when SetTransformation gets a non-null transform; both conversions
		/// throw while it is false.
		/// </summary>
		[NonSerialized]
		protected static bool s_bTransformSet = false;

		public enum CoordinateFormat {
			EastingNorthing,
			NorthingEasting,
			// The axis order that 010's point-cloud converter detects for its input: LatLon as read, LonLat swapped.
			LatLon,
			LonLat
		}

		private static CoordinateFormat s_Format = CoordinateFormat.EastingNorthing;

		[NonSerialized]
		private static CoordinateSystemAxis s_UpAxis = CoordinateSystemAxis.Y;

		/// <summary>
		/// Returns the unit vector along UpAxis; any value outside X, Y or Z throws.
		/// </summary>
		public static Vector3 UpVector() {
			switch (UpAxis)
			{
				case CoordinateSystemAxis.X:
					return new Vector3(1, 0, 0);

				case CoordinateSystemAxis.Y:
					return new Vector3(0, 1, 0);

				case CoordinateSystemAxis.Z:
					return new Vector3(0, 0, 1);
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// At least one flag is always true: constructors and setters validate one form and clear
		/// the other, and each conversion validates the form it fills.
		/// </summary>
		[NonSerialized]
		private Boolean m_bGeoValid;
		private bool m_bModelValid;

		[NonSerialized]
		private GeoVector3 m_vecGeo;
		private Vector3 m_vecModel;

		#region Operators
		/// <summary>
		/// Negates the operand in place and returns that same instance rather than a new one.
		/// </summary>
		public static Location operator -(Location loc1) {
			loc1.Model = -loc1.Model;
			return loc1;
		}

		public static Location operator -(Location loc1, Location loc2) {
			return new Location(loc1.Model - loc2.Model);
		}

		public static Location operator +(Location loc1, Location loc2) {
			return new Location(loc1.Model + loc2.Model);
		}

		public static Location operator +(Location loc1, Vector3 vec1) {
			return new Location(loc1.Model + vec1);
		}

		/// <summary>
		/// Works in geo space, so an operand holding only its model form is converted first.
		/// </summary>
		public static Location operator +(Location loc1, IVertex vertex) {
			return new Location(loc1.Geo + vertex);
		}

		public static Location operator -(Location loc1, Vector3 vec1) {
			return new Location(loc1.Model - vec1);
		}

		public static Location operator -(Location loc1, IVertex vertex) {
			return new Location(loc1.Geo - vertex);
		}

		public static explicit operator Vector3(Location operand) {
			return operand.Model;
		}

		public static explicit operator GeoVector3(Location operand) {
			return operand.Geo;
		}

		/// <summary>
		/// Two nulls are equal and one null is unequal. Otherwise both geo forms are compared
		/// component by component with exact double equality, which may trigger conversions.
		/// </summary>
		public static bool operator ==(Location locOne, Location locTwo) {
			if (ReferenceEquals(locOne, null) && ReferenceEquals(locTwo, null)) {
				return true;
			}
			if (ReferenceEquals(locOne, null)) {
				return false;
			}
			if (ReferenceEquals(locTwo, null)) {
				return false;
			}
			GeoVector3 vecA = locOne.Geo;
			GeoVector3 vecB = locTwo.Geo;
			return vecA.X == vecB.X && vecA.Y == vecB.Y && vecA.Z == vecB.Z;
		}

		public static bool operator !=(Location locOne, Location locTwo) {
			return !(locOne == locTwo);
		}
		#endregion

		#region sets
		/// <summary> For Geoid models you need to set the SRID </summary>
		/// <param name="iSRID">eg. (ushort)CoordinateTransformation.SRID.WGS_84</param>
		public static void SetTransformation(int iSRID, IVertex transform) {
			// The SRID is always replaced, but a null transform leaves the offset and the set flag
			// as they were.
			s_iSRID = iSRID;

			if(transform != null) {
				s_vecTransformation = new GeoVector3(transform);
				s_bTransformSet = true;
			}
		}

		public static IVertex Transformation {
			get { return s_vecTransformation; }
		}
		#endregion

		#region special srid
		public static Int32 SRID {
			get { return s_iSRID; }
		}

		public static bool IsGaussKrueger
		{
			get {return IsGaussKruegerMethod(SRID); }
		}

		public static bool IsGaussKruegerMethod(int iSrid)
		{
			// Inclusive on both bounds.
			return  iSrid >= GeoTools.SRID_GK_min
					&&
					iSrid <= GeoTools.SRID_GK_max;
		}

		public static bool IsUTM
		{
			get {return IsUtmMethod(SRID);}
		}

		public static bool IsUtmMethod(int iSrid)
		{
			return	iSrid >= GeoTools.SRID_UTM_min 
					&&
					iSrid <= GeoTools.SRID_UTM_max;
		}
		#endregion

		public static CoordinateFormat Format {
			get { return s_Format; }
			set { s_Format = value; }
		}

		public static CoordinateSystemAxis UpAxis {
			get { return s_UpAxis; }
			set {
				// The X axis is rejected, so only Y or Z can be chosen.
				if (value == CoordinateSystemAxis.X) {
					throw new NotImplementedException("welvinor");
				}
				s_UpAxis = value;
			}
		}

		/// <summary>
		/// A zero model vector counts as valid, and the geo form stays stale until it is read.
		/// </summary>
		public Location() {
			m_vecModel = new Vector3();
			m_bModelValid = true;
			m_vecGeo = new GeoVector3();
			m_bGeoValid = false;
		}

		public override string ToString() {
			return "(" + ModelX + ", " + ModelY + ", " + ModelZ + ")";
		}

		public string ToStringXML() {
			// The text is built with the current culture and commas become dots, e.g. 1,5|2|3
			// becomes 1.5|2|3.
			return String.Format("{0}|{1}|{2}", ModelX, ModelY, ModelZ).Replace(",", ".");
		}

		#region Constructors
		public Location(Vector3 temp) {
			m_vecModel = temp;
			m_bModelValid = true;

			m_bGeoValid = false;
			m_vecGeo = new GeoVector3();
		}

		/// <summary>
		/// Reading copy.Model may first convert the source when it holds only its geo form; only
		/// the model form is taken.
		/// </summary>
		public Location(Location copy) {
			m_vecModel = copy.Model;
			m_bModelValid = true;

			m_bGeoValid = false;
			m_vecGeo = new GeoVector3();
		}

		public Location(IVertex temp) {
			m_vecGeo = new GeoVector3(temp.X, temp.Y, temp.Z);
			m_bGeoValid = true;

			m_vecModel = new Vector3();
			m_bModelValid = false;
		}
		#endregion

		#region Getter/Setter
		/// <summary>
		/// Reading it converts from the model form when needed. Setting it marks the model stale,
		/// and the model is derived again on the next read.
		/// </summary>
		public GeoVector3 Geo {
			get {
				if (!m_bGeoValid) {
					TransformGeo();
				}

				return m_vecGeo;
			}
			set {
				m_vecGeo = value;
				m_bGeoValid = true;
				m_bModelValid = false;
			}
		}

		public Vector3 Model {
			get {
				if (!m_bModelValid) {
					TransformModel();
				}

				return m_vecModel;
			}
			set {
				m_vecModel = value;
				m_bModelValid = true;
				m_bGeoValid = false;
			}
		}

		/// <summary>
		/// Setting one component keeps the other two model components, deriving the model form
		/// first when only the geo form is held.
		/// </summary>
		public Single ModelX {
			get {
				if (!m_bModelValid) {
					TransformModel();
				}

				return m_vecModel.X;
			}
			// Converts first so the untouched Y and Z come from the current geo form and not from
			// a stale vector.
			set {
				if (!m_bModelValid) {
					TransformModel();
				}
				m_vecModel.X = value;
				m_bModelValid = true;
				m_bGeoValid = false;
			}
		}

		public Single ModelY {
			get {
				if (!m_bModelValid) {
					TransformModel();
				}

				return m_vecModel.Y;
			}
			set {
				if (!m_bModelValid) {
					TransformModel();
				}
				m_vecModel.Y = value;
				m_bModelValid = true;
				m_bGeoValid = false;
			}
		}

		public Single ModelZ {
			get {
				if (!m_bModelValid) {
					TransformModel();
				}

				return m_vecModel.Z;
			}
			set {
				if (!m_bModelValid) {
					TransformModel();
				}
				m_vecModel.Z = value;
				m_bModelValid = true;
				m_bGeoValid = false;
			}
		}
		#endregion

		#region transformation
		/// <summary>
		/// With Y up, model (1,2,3) and offset (10,20,30) become geo (1,3,2), then X=-1+10=9,
		/// Y=3+30=33, Z=2+20=22, giving (9,33,22). With Z up, axes are kept and the offset is added
		/// per axis.
		/// </summary>
		private void TransformGeo() {
			if (!s_bTransformSet) {
				throw new Exception("First call 'Location.SetTransformation(...)");
			}

			if (UpAxis == CoordinateSystemAxis.Y) {
				m_vecGeo = new GeoVector3(m_vecModel.X, m_vecModel.Z, m_vecModel.Y);

				m_vecGeo.X = -m_vecGeo.X;
			} else {
				m_vecGeo = new GeoVector3(m_vecModel.X, m_vecModel.Y, m_vecModel.Z);
			}

			m_vecGeo.X += s_vecTransformation.X;

			if (UpAxis == CoordinateSystemAxis.Y) {
				m_vecGeo.Y += s_vecTransformation.Z;
				m_vecGeo.Z += s_vecTransformation.Y;
			} else {
				m_vecGeo.Y += s_vecTransformation.Y;
				m_vecGeo.Z += s_vecTransformation.Z;
			}

			m_bGeoValid = true;
		}

		/// <summary>
		/// Reverses TransformGeo. With Y up, geo (9,33,22) and offset (10,20,30) give X=-9+10=1,
		/// Y=33-30=3, Z=22-20=2, then the Y and Z swap back gives model (1,2,3).
		/// </summary>
		private void TransformModel() {
			if (!s_bTransformSet) {
				throw new Exception("First call 'Location.SetTransformation(...)");
			}

			GeoVector3 vecTemp = m_vecGeo;

			if (UpAxis == CoordinateSystemAxis.Y) {
				vecTemp.X = -vecTemp.X;

				vecTemp.X += s_vecTransformation.X;
			} else {
				vecTemp.X -= s_vecTransformation.X;
			}

			if (UpAxis == CoordinateSystemAxis.Y) {
				vecTemp.Y -= s_vecTransformation.Z;
				vecTemp.Z -= s_vecTransformation.Y;
			} else {
				vecTemp.Y -= s_vecTransformation.Y;
				vecTemp.Z -= s_vecTransformation.Z;
			}

			if (UpAxis == CoordinateSystemAxis.Y) {
				// Narrowing from double to float, so large geo values lose precision unless the
				// offset brings them near zero.
				m_vecModel = new Vector3((float)vecTemp.X, (float)vecTemp.Z, (float)vecTemp.Y);
			} else {
				m_vecModel = new Vector3((float)vecTemp.X, (float)vecTemp.Y, (float)vecTemp.Z);
			}

			m_bModelValid = true;
		}
		#endregion

		/// <summary>
		/// Copies both vectors and both flags, so the clone needs no conversion and does not depend
		/// on the transformation being set.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		public Object Clone() {
			Location newLocation = new Location() {
				m_vecModel = m_vecModel,
				m_vecGeo = m_vecGeo,
				m_bGeoValid = m_bGeoValid,
				m_bModelValid = m_bModelValid
			};

			return newLocation;
		}

		/// <summary>
		/// Returns a clone of this location.
		/// </summary>
		public Location CloneLocation() {
			return Clone() as Location;
		}

		/// <summary>
		/// The geo fields are not serialized, so the model form is made valid here. After
		/// deserialization the geo flag is false and the geo form is derived again.
		/// </summary>
		[OnSerializing]
		private void OnSerializing(StreamingContext context) {
			if (!m_bModelValid) {
				TransformModel();
			}
		}

		public bool Equals(Location other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(this, other)) {
				return true;
			}
			return other.Geo.Equals((IVertex)Geo);
		}

		public override bool Equals(Object obj) {
			if (obj == null) {
				return false;
			}
			if (ReferenceEquals(this, obj)) {
				return true;
			}
			// Only exact Location instances compare equal; subclasses return false here.
			if (obj.GetType() != typeof(Location)) {
				return false;
			}
			return Equals((Location) obj);
		}

		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long")]
		public override int GetHashCode() {
			// Hashes the geo form, converting it first when only the model form is held.
			return Geo.GetHashCode();
		}

		/// <summary>
		/// Sets the offset to the centre of the points' bounding box. For X values 0 and 100 the
		/// centre X is 50. An empty list leaves min at MaxValue and max at MinValue, and their sums
		/// are 0, so the offset becomes zero.
		/// </summary>
		public static void SetTransformation(List<IVertex> lst) {
			// Calculation of Bounding Box
			GeoVector3 vecMin = new GeoVector3(Double.MaxValue, Double.MaxValue, Double.MaxValue);
			GeoVector3 vecMax = new GeoVector3(Double.MinValue, Double.MinValue, Double.MinValue);

			for(var i = 0; i < lst.Count; i++) {
				if (vecMin.X > lst[i].X) {
					vecMin.X = lst[i].X;
				}
				if (vecMin.Y > lst[i].Y) {
					vecMin.Y = lst[i].Y;
				}
				if (vecMin.Z > lst[i].Z) {
					vecMin.Z = lst[i].Z;
				}

				if (vecMax.X < lst[i].X) {
					vecMax.X = lst[i].X;
				}
				if (vecMax.Y < lst[i].Y) {
					vecMax.Y = lst[i].Y;
				}
				if (vecMax.Z < lst[i].Z) {
					vecMax.Z = lst[i].Z;
				}
			}

			// Calcualtion of the Transformation Vector
			GeoVector3 vecTransformation = new GeoVector3();
			vecTransformation.X = (vecMin.X + vecMax.X)/2;
			vecTransformation.Y = (vecMin.Y + vecMax.Y)/2;
			vecTransformation.Z = (vecMin.Z + vecMax.Z)/2;

			// Setting of the Transformation Vector
			SetTransformation(Location.s_iSRID, vecTransformation);
		}
	}
}
