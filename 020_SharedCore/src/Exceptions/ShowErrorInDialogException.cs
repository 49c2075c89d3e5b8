using System;

namespace Shared.Core.Exceptions
{
    /// <summary>
    /// An error meant for the user: the UI catches it and shows its description in a dialog with its title.
    /// </summary>
    [Serializable]
    public class ShowErrorInDialogException : Exception
    {
        public ShowErrorInDialogException(string strDescription) : this("Error", strDescription, null)
        {
        }

        public ShowErrorInDialogException(string strTitle, string strDescription) : this(strTitle, strDescription, null)
        {
        }

        public ShowErrorInDialogException(string strTitle, string strDescription, Exception inner) : base(strDescription, inner)
        {
            Title = strTitle;
        }

        /// <summary>Title of the dialog.</summary>
        public string Title { get; private set; }

        /// <summary>Text of the dialog (the message).</summary>
        public string Description
        {
            get { return Message; }
        }
    }
}
