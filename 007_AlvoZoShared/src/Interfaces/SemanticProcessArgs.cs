using Shared.Geo.Interfaces;
using AlvoZo.Shared.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using Shared.Core.Interfaces;
using AlvoZo.Shared.DataSources;
using AlvoZo.Shared.Log;
using System.IO.Compression;

namespace AlvoZo.Shared.Interfaces
{
    /// <summary>
    /// Event args of the semantic extraction process.
    /// </summary>
    public class SemanticProcessArgs : EventArgs
    {
        private string m_BuildingID;
        private Stream m_Outstream;
        private Stream m_Instream;
        private object m_Tag;
        private SemanticType m_InType;
        private List<AlvoZo.Shared.Classes.Warning> m_Warnings;
        private long m_NeededTimeInMs;

        /// <summary>
        /// Gets or sets the building id.
        /// </summary>
        public string BuildingID
        {
            get { return m_BuildingID; }
            set { m_BuildingID = value; }
        }
        
        /// <summary>
        /// Gets or sets the outstream.
        /// </summary>
        /// <value>The outstream.</value>
        public Stream Outstream
        {
            get { return m_Outstream; }
            set { m_Outstream = value; }
        }

        /// <summary>
        /// Gets or sets the instream.
        /// </summary>
        /// <value>The instream.</value>
        public Stream Instream
        {
            get { return m_Instream; }
            set { m_Instream = value; }
        }

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>The tag.</value>
        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        /// <summary>
        /// Gets or sets the type of the in.
        /// </summary>
        /// <value>The type of the in.</value>
        public SemanticType InType
        {
            get { return m_InType; }
            set { m_InType = value; }
        }

        public List<AlvoZo.Shared.Classes.Warning> Warnings
        {
            get { return m_Warnings; }
            set { m_Warnings = value; }
        }

        public long NeededTimeInMs
        {
            get { return m_NeededTimeInMs; }
            set { m_NeededTimeInMs = value; }
        }

        /// <summary>
        /// Leaves all members at their defaults: nulls, 0 for the time, and the default
        /// SemanticType.
        /// </summary>
        public SemanticProcessArgs(){}
        /// <summary>
        /// The parameter names match the property names, so this. is what makes the assignments set
        /// the properties.
        /// </summary>
        public SemanticProcessArgs(Stream Outstream, Stream Instream, object Tag, SemanticType InType, long NeededTimeInMs, List<AlvoZo.Shared.Classes.Warning> Warnings, string BuildingID)
        {
            this.Instream = Instream;
            this.Outstream = Outstream;
            this.Tag = Tag;
            this.InType = InType;
            this.NeededTimeInMs = NeededTimeInMs;
            this.BuildingID = BuildingID;
            this.Warnings = Warnings;
        }
    }
}
