using Shared.UI.Forms;

namespace AlvoZo.PANOProcess.UI.User
{
    /// <summary>
    /// Task wizard form.
    /// </summary>
    public partial class NewTaskWizardForm : TemplateDialogForm
    {
        /// <summary>
        /// Result wrapper.
        /// </summary>
        public class ResultWrapper
        {
            /// <summary>
            /// Title.
            /// </summary>
            public string Title { get; private set; }

			/// <summary>
			/// Text.
			/// </summary>
			public string Text { get; private set; }

		    /// <summary>
		    /// Constructor.
		    /// </summary>
		    public ResultWrapper(string strTitle,
		                         string strText)
		    {
		        // Both values are kept exactly as passed, null included; the private setters mean
		        // the wrapper never changes after construction.
		        Title = strTitle;
		        Text = strText;
		    }
		}
	}
}
