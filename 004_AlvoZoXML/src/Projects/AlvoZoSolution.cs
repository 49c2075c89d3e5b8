/*
 * Describes a solution as a list of project references plus a local map file name and a selected
 * service index, in a shape for XML serialization. Each ProjectWrapper stores only a project's
 * path, and the AlvoZoProject itself is loaded through AlvoZoProject.Restore the first time Name,
 * ProjectReady or Project is read. A failed load leaves the project null, so Name reports "Missing
 * project" and ProjectReady is false. That load is retried on every later access. Filename and the
 * wrappers' project-derived properties are marked XmlIgnore, leaving the paths and the
 * solution-level fields to go into the XML.
 */
namespace AlvoZo.XML.Projects
{
    using AlvoZo.XML.Serialization;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable]
    public class AlvoZoSolution
    {
        /// <summary>
        /// Location of the solution file; the XmlIgnore on its property keeps it out of the XML
        /// content itself.
        /// </summary>
        private string _Filename;
        private string _localMapFile;
        private int _selectedService;
        private List<ProjectWrapper> _Projects;

        /// <summary>
        /// A new solution starts with an empty map file name, service index 0 and no projects.
        /// </summary>
        public AlvoZoSolution()
        {
            this.LocalMapFile = string.Empty;
            this.SelectedService = 0;
            this.Projects = new List<ProjectWrapper>();
        }

        [XmlIgnore]
        public string Filename
        {
            get
            {
                return this._Filename;
            }
            set
            {
                this._Filename = value;
            }
        }

        public string LocalMapFile
        {
            get
            {
                return this._localMapFile;
            }
            set
            {
                this._localMapFile = value;
            }
        }

        public int SelectedService
        {
            get
            {
                return this._selectedService;
            }
            set
            {
                this._selectedService = value;
            }
        }

        public List<ProjectWrapper> Projects
        {
            get
            {
                return this._Projects;
            }
            set
            {
                this._Projects = value;
            }
        }

        [Serializable, TypeConverter(typeof(GenericTypeConverter<ProjectWrapper>))]
        public class ProjectWrapper
        {
            private AlvoZoProject _project;
            private string _Path;

            /// <summary>
            /// Leaves Path null, in which case CheckProject passes null to Restore.
            /// </summary>
            public ProjectWrapper()
            {
            }

            public ProjectWrapper(string strPath)
            {
                this.Path = strPath;
            }

            /// <summary>
            /// Loads only while _project is null, so a successful load is kept and a failed one is
            /// tried again on the next access.
            /// </summary>
            private void CheckProject()
            {
                try
                {
                    if (this._project == null)
                    {
                        this._project = AlvoZoProject.Restore(this.Path);
                    }
                }
                catch (Exception)
                {
                    // Load errors are swallowed and leave _project null; an attached debugger
                    // breaks here.
                    if (System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();
                }
            }

            [XmlIgnore]
            public string Name
            {
                get
                {
                    this.CheckProject();
                    if (this._project != null)
                    {
                        return this._project.Name;
                    }
                    return "Missing project";
                }
                // Writes through: renames the loaded project and saves it to disk at once, and if
                // the project cannot be loaded the value is discarded.
                set
                {
                    this.CheckProject();
                    if (this._project != null)
                    {
                        this._project.Name = value;
                        this._project.Save();
                    }
                }
            }

            public string Path
            {
                get
                {
                    return this._Path;
                }
                // Only code inside this wrapper can change Path after construction.
                private set
                {
                    this._Path = value;
                }
            }

            [XmlIgnore]
            public bool ProjectReady
            {
                // Reading this property can trigger a load from disk.
                get
                {
                    this.CheckProject();
                    return (this._project != null);
                }
            }

            [XmlIgnore]
            public AlvoZoProject Project
            {
                // Returns null when the project could not be loaded.
                get
                {
                    this.CheckProject();
                    return this._project;
                }
            }
        }
    }
}
