using System.Collections.Generic;
using SlimMath;
using ThreeDeePdfWriter.Tmp3D.Data;

namespace ThreeDeePdfWriter.Tmp3D
{
	//======================================================================
	/// \class	Model
	/// \brief	Main representation of a tmp3d object
	//======================================================================
	public class Model
	{
		//----------
	/// Internal coord systen 
		private Tmp3dCoordSystem _coordSystem;
		/// Materials
		private IList<Material> _materials;
		/// Groups
		private IList<Tmp3dObject> _groups;

		/// Get/Set the internal coord system
		public Tmp3dCoordSystem CoordSystem
		{
			// Set only by the reader, as the system vertices were converted into.
			get => _coordSystem;
			internal set => _coordSystem = value;
		}

		/// Get/Set the materials
		public IList<Material> Materials
		{
			get => _materials;
			set => _materials = value;
		}

		/// Get/Set the groups
		public IList<Tmp3dObject> Groups
		{
			// Top-level objects; folder imports may nest children inside them.
			get => _groups;
			set => _groups = value;
		}
	}
}
