using System;

namespace AlvoZo.XML.Tools
{
    /// <summary>
    /// Multi-screen options. All three flags default to false, and neither constructor changes
    /// them.
    /// </summary>
    [Serializable]
    public class MultiScreenSettings : ToolSettings
    {
        #region Private fields

        private bool bActivated;
        private bool bMaintainNorthAlignment;
        private bool bSyncToPrimaryView;

        #endregion // Private fields

        #region Public properties

        /// Setting if activated
        public bool Activated { get { return(bActivated); } set { bActivated = value; } }

        /// Setting if maintaining 'north'-alignment
        public bool MaintainNorthAlignment { get { return(bMaintainNorthAlignment); } set { bMaintainNorthAlignment = value; } }

        /// Setting if syncing all views to primary view
        public bool SyncToPrimaryView { get { return(bSyncToPrimaryView); } set { bSyncToPrimaryView = value; } }

        #endregion Public properties

        #region Constructors / Destructor / class handling

		/// Default constructor (for serialization)
		public MultiScreenSettings()
		{
		}

        /// Convenient constructor to create instances with name
        public MultiScreenSettings(string strClassName) : base(strClassName)
        {
        }

        #endregion // Constructors / Destructor / class handling
    } // public class MultiScreenSettings : ToolSettings
} // namespace AlvoZo.XML.Tools
