/*
 * Holds serializable settings for a model explorer tool: a list of variant records plus flags for
 * auto-activation and per-part colorizing, the last model path and the last cloud, panorama and
 * mesh variant counts. Each variant record groups a name and Id, a display color, lists of cloud,
 * panorama and mesh variant indices, and a list of concealment spans. Variants are reached through
 * the Variants list, or through VariantsByName, a dictionary keyed by Id that is rebuilt on read
 * whenever it no longer matches the list. The list properties of a variant create an empty list on
 * first read, so callers can add to them without null checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using AlvoZo.XML.Serialization;

namespace AlvoZo.XML.Tools
{
    /// Serializable settings for the ModelExplorer tool
	[Serializable]
    public class ModelExplorerSettings : ToolSettings
    {
        /// <summary>
        /// One variant entry, shown by its Caption through ToString, whose color is derived from
        /// its name or Id when built with the two-argument constructor.
        /// </summary>
        [Serializable, TypeConverter(typeof(GenericTypeConverter<VariantWrapper>))]
        public class VariantWrapper
        {
            #region Private fields

            private bool active;
            private string id;
            private string name;
            /// <summary>
            /// A single cloud index kept apart from the CloudVariants list; both constructors set
            /// it to -1.
            /// </summary>
            private int iCloudVariant;
            private Color cColor;

            private List<int> _listCloudVariants;
            private List<int> _listPanoramaVariants;
            private List<int> _listMeshVariants;
            private List<Concealment> _listConcealments;

            #endregion // Private fields

            #region Private static methods

            /// Hashcode function
            private static int Hashcode(char[] arrText, int iIndex)
            {
                // Null input or an index past the end ends the recursion with 0, so an empty array
                // hashes to 0.
                if (arrText == null)
                    return(0);
                if (iIndex >= arrText.Length)
                    return(0);

                // Works back from the last character, so the hash is the sum of text[i] * 65599^i;
                // for "ab" it is 98 * 65599 + 97 = 6428799. Longer texts wrap around int silently
                // in the default unchecked context, and the recursion depth equals the text
                // length.
                return(Hashcode(arrText, iIndex + 1) * 65599 + arrText[iIndex]);
            }

            #endregion // Private static methods

            #region Public properties

            /// Setting if active
            public bool Active
            { get { return(active); } set { active = value; } }

            /// Setting variant ID
            public string Id
            { get { return(id); } set { id = value; } }

            /// Setting variant name
            public string Caption
            { get { return(name); } set { name = value; } }

            /// Cloud variant assigned to variant
            public int CloudVariant
            { get { return(iCloudVariant); } set { iCloudVariant = value; } }

            /// First panorama variant assigned to variant
            public int PanoramaVariant
            {
                // Derived from the PanoramaVariants list: it returns the first entry, or -1 when
                // the list is null or empty.
                get {
                    return((_listPanoramaVariants == null)
                        || (_listPanoramaVariants.Count == 0) ? -1 : _listPanoramaVariants[0]);
                }
                // The setter discards its value, so assigning PanoramaVariant changes nothing; use
                // PanoramaVariants instead.
                set { }
            }

            /// Assigned color
            public Color Color
            { get { return(cColor); } set { cColor = value; } }

            /// Cloud variants assigned to variant
            public List<int> CloudVariants
            {
                // Created on first read, so this getter never returns null unless a caller sets
                // null and the next read replaces it with a new empty list.
                get {
                    if (_listCloudVariants == null)
                        _listCloudVariants = new List<int>();
                    return(_listCloudVariants);
                }
                set { _listCloudVariants = value; }
            }

            /// Panorama variants assigned to variant
            public List<int> PanoramaVariants
            {
                get {
                    if (_listPanoramaVariants == null)
                        _listPanoramaVariants = new List<int>();
                    return(_listPanoramaVariants);
                }
                set { _listPanoramaVariants = value; }
            }

            /// Mesh variants assigned to variant
            public List<int> MeshVariants
            {
                get {
                    if (_listMeshVariants == null)
                        _listMeshVariants = new List<int>();
                    return(_listMeshVariants);
                }
                set { _listMeshVariants = value; }
            }

            /// Concealments on variant
            public List<Concealment> Concealments
            {
                get {
                    if (_listConcealments == null)
                        _listConcealments = new List<Concealment>();
                    return(_listConcealments);
                }
                set { _listConcealments = value; }
            }

            #endregion // Public properties

            #region Constructors / Destructor / class handling

			/// Default constructor (for serialization)
			public VariantWrapper()
			{
                // The chained assignment passes -1 itself to CloudVariant; the PanoramaVariant
                // setter ignores it, and the getter still returns -1 because the list is null.
                CloudVariant = PanoramaVariant = -1;
                Color = Color.Yellow;
			}

            /// Initial constructor
            public VariantWrapper(string strId, string strName)
            {
                Id = strId;
                Caption = strName;
                // Create test color:
                int iHashCode = Hashcode((!string.IsNullOrEmpty(strName) ? strName : strId).ToCharArray(), 0);
                // The color depends on the text only through its hash, passed together with the
                // constant 4711.
                Color = global::Shared.Core.CoreTools.GetRandomColor(4711, iHashCode);
                CloudVariant = PanoramaVariant = -1;
            }

            #endregion // Constructors / Destructor / class handling

            #region Public methods

            public override string ToString()
            { return(Caption); }

            #endregion // Public methods
        } // public class VariantWrapper

        /// <summary>
        /// A span on a variant, given by start and end indices and timestamps, with an activity
        /// flag. Id is marked XmlIgnore, so it is not written to or restored from XML.
        /// </summary>
        [Serializable, TypeConverter(typeof(GenericTypeConverter<Concealment>))]
        public class Concealment
        {
            #region Private fields

            private int iId;
            private bool active;
            private int iStartIndex;
            private float fStartTimestamp;
            private int iEndIndex;
            private float fEndTimestamp;

            #endregion // Private fields

            #region Public properties

            /// Internal ID
            [System.Xml.Serialization.XmlIgnore]
            public int Id
            { get { return(iId); } set { iId = value; } }

            /// Setting if active
            public bool Active
            { get { return(active); } set { active = value; } }

            /// Start index
            public int StartIndex
            { get { return(iStartIndex); } set { iStartIndex = value; } }

            /// Start timestamp
            public float StartTimestamp
            { get { return(fStartTimestamp); } set { fStartTimestamp = value; } }

            /// End index
            public int EndIndex
            { get { return(iEndIndex); } set { iEndIndex = value; } }

            /// End timestamp
            public float EndTimestamp
            { get { return(fEndTimestamp); } set { fEndTimestamp = value; } }

            #endregion // Public properties

            #region Constructor / Destructor

			/// Default constructor (for serialization)
			public Concealment()
			{
                // -1 marks an unset index or timestamp; a default-built span starts inactive,
                // whereas the four-argument constructor makes it active. Neither constructor sets
                // Id, so it stays 0.
                Active = false;
                StartIndex = EndIndex = -1;
                StartTimestamp = EndTimestamp = -1f;
			}

            /// Contructor setting indices and timestamps
            public Concealment(int iStartIndex, float fStartTimestamp,
                int iEndIndex, float fEndTimestamp)
            {
                StartIndex = iStartIndex;
                StartTimestamp = fStartTimestamp;
                EndIndex = iEndIndex;
                EndTimestamp = fEndTimestamp;
                Active = true;
            }

            #endregion // Constructor / Destructor
        } // public class Concealment

        #region Private fields

        /// <summary>
        /// Backing list for Variants; both constructors start it empty, but the setter accepts
        /// null, which would make VariantsByName throw on its Count check.
        /// </summary>
        private List<VariantWrapper> lVariants;

        /// <summary>
        /// This default is overridden, since both constructors set AutoActivation to true.
        /// </summary>
        private bool bAutoActivation = false;
        private bool bColorizePanoramaByPart = false;
        private bool bColorizeCloudByPart = false;
		private bool bColorizeMeshByPart = false;
        /// <summary>
        /// Stays null until a path is assigned.
        /// </summary>
        private string strLastModelPath = null;
        private int iLastCloudVariantCount = 0;
        private int iLastPanoramaVariantCount = 0;
        private int iLastMeshVariantCount = 0;

		/// <summary>
		/// Lookup cache behind VariantsByName; it is created and refilled lazily from Variants.
		/// </summary>
		private Dictionary<string, VariantWrapper> _dicVariants = null;

        #endregion // Private fields

        #region Public properties

        /// Storage for the variants
        public List<VariantWrapper> Variants { set { lVariants = value; } get { return(lVariants); } }

        /// Getting a dictionary pointing to our variancts by name
        [System.Xml.Serialization.XmlIgnore]
		public Dictionary<string, VariantWrapper> VariantsByName {
			get {
				// Example: with three variants in the list and two cached, the counts differ and
				// the whole dictionary is rebuilt; after a variant's Id changes,
				// VariantsCacheMatches fails and the same happens.
				if (_dicVariants == null)
					_dicVariants = new Dictionary<string, VariantWrapper>();
				// The cache is rebuilt when the counts differ or any variant is not stored
				// under its current Id.
				if (_dicVariants.Count != Variants.Count || !VariantsCacheMatches()) {
					// The rebuild clears and refills the same dictionary instance; Add throws when
					// two variants share an Id or an Id is null, and a null entry in the list
					// throws when its Id is read.
					_dicVariants.Clear();
					foreach (VariantWrapper variant in Variants)
						_dicVariants.Add(variant.Id, variant);
				}
				// Entries a caller adds to or removes from this dictionary change its count, so
				// the next read discards them and rebuilds it from Variants.
				return(_dicVariants);
			} set { _dicVariants = value; }
		} // Variants By Name

        /// Checks that every variant is cached under its current Id
        private bool VariantsCacheMatches()
        {
            // Returns false on a null variant, a null Id, an Id that is missing from the cache, or
            // an Id mapped to a different instance; the != comparison is by reference, because
            // VariantWrapper defines no equality operator.
            foreach (VariantWrapper variant in Variants) {
                VariantWrapper cached;
                if (variant == null || variant.Id == null
                    || !_dicVariants.TryGetValue(variant.Id, out cached) || cached != variant)
                    return(false);
            }
            return(true);
        }

        /// Setting auto-activation (load stuff immediately after launch)
        public bool AutoActivation { get { return(bAutoActivation); } set { bAutoActivation = value; } }

        /// Setting if panorama is loaded colorized by model part
        public bool ColorizePanoramaByPart { get { return(bColorizePanoramaByPart); } set { bColorizePanoramaByPart = value; } }

        /// Setting if cloud is loaded colorized by model part
        public bool ColorizeCloudByPart { get { return(bColorizeCloudByPart); } set { bColorizeCloudByPart = value; } }

        /// Setting if mesh is loaded colorized by model part
        public bool ColorizeMeshByPart { get { return(bColorizeMeshByPart); } set { bColorizeMeshByPart = value; } }

        /// Setting last path
        public string LastModelPath { get { return(strLastModelPath); } set { strLastModelPath = value; } }

        /// Setting last cloud variant count
        public int LastCloudVariantCount { get { return(iLastCloudVariantCount); } set { iLastCloudVariantCount = value; } }

        /// Setting last panorama variant count
        public int LastPanoramaVariantCount { get { return(iLastPanoramaVariantCount); } set { iLastPanoramaVariantCount = value; } }

        /// Setting last mesh variant count
        public int LastMeshVariantCount { get { return(iLastMeshVariantCount); } set { iLastMeshVariantCount = value; } }

        #endregion // Public properties

        #region Constructors / Destructor / class handling

		/// Default constructor (for serialization)
		public ModelExplorerSettings()
		{
            // The colorize flags keep their false defaults, while auto-activation is switched on;
            // the named constructor below does the same.
            Variants = new List<VariantWrapper>();
            AutoActivation = true;
		}

        /// Convenient constructor to create instances with name
        public ModelExplorerSettings(string strClassName) : base(strClassName)
        {
            Variants = new List<VariantWrapper>();
            AutoActivation = true;
        }

        #endregion // Constructors / Destructor / class handling
    } // public class ModelExplorerSettings : ToolSettings
} // namespace AlvoZo.XML.Tools
