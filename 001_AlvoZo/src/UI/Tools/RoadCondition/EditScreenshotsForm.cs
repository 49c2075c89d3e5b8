/*
 * Shows a street part's screenshots one at a time in a dialog and lets the user page through them
 * and delete the one shown. The index and total fields drive UpdateImage, which loads the file
 * under the image base path and fills the counter label and path box. Deleting a screenshot
 * removes its file, moves each later entry down one slot with its file renamed to match, and
 * writes the list back to the binding and the database.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using AlvoZo.XML.Tools;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.RoadCondition
{
    internal partial class EditScreenshotsForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly RoadConditionDataManager _dataManager;
        private readonly StreetPart _part;
        private readonly StreetPartBinding _partbind;
        private readonly string _strImageBasePath;
        /// <summary>
        /// _iIdx is zero-based, and _iTotal mirrors the screenshot count, so it is lowered with
        /// every removal.
        /// </summary>
        private int _iIdx = 0;
        private int _iTotal = 0;

        public EditScreenshotsForm(RoadConditionDataManager dataManager, string strImageBasePath, StreetPartBinding part)
        {
            InitializeComponent();

            _dataManager = dataManager;
            _strImageBasePath = strImageBasePath;

            _partbind = part;
            _part = part.GetPart();

            _iTotal = _part.ScreenShots.Count;
            _iIdx = 0;

            UpdateImage();
        }

        protected override void OnClosed(EventArgs e)
        {
            if (_pictureBox.Image != null)
            {
                _pictureBox.Image.Dispose();
            }
        }

        private void UpdateImage()
        {
            // Image.FromFile keeps its file open while the image lives, so the previous image is
            // disposed first to release that file.
            if (_pictureBox.Image != null)
            {
                _pictureBox.Image.Dispose();
            }

            // The counter is one-based: index 0 of 3 shows "1 / 3", and with no screenshots it
            // shows "0 / 0".
            _lblIndex.Text = (_iIdx + (_iTotal == 0 ? 0 : 1)).ToString() + " / " + _iTotal.ToString();

            if (_iTotal > 0)
            {
                string sFilePath = Path.Combine(_strImageBasePath, _part.ScreenShots[_iIdx]);
                if (File.Exists(sFilePath))
                {
                    _pictureBox.Image = System.Drawing.Image.FromFile(sFilePath);
                    _textPath.Text = sFilePath;
                }
                else
                {
                    _pictureBox.Image = null;
                    _textPath.Text = "Missing file: " + sFilePath;
                }
            }
            else
            {
                _pictureBox.Image = null;
                _textPath.Text = null;
            }
        }

        private void _btnPrev_Click(object sender, EventArgs e)
        {
            _iIdx--;
            if (_iIdx < 0)
            {
                // Moving back from the first picture wraps to the last, so index 0 of 3 goes to 2.
                // With none, the index stays 0.
                _iIdx = _iTotal == 0 ? 0 : _iTotal - 1;
            }

            UpdateImage();
        }

        private void _btnNext_Click(object sender, EventArgs e)
        {
            _iIdx++;
            if (_iIdx >= _iTotal)
            {
                _iIdx = 0;
            }

            UpdateImage();
        }

        private void _btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (_iTotal == 0)
                    return;
                var ret = TemplateMessageBox.ShowDialog(this,
                    "Delete the currently displayed picture?",
                    "Question",
                    SystemIcons.Question, MessageBoxButtons.YesNo);
                if (ret != DialogResult.Yes)
                    return;
                string sFilePath = Path.Combine(_strImageBasePath, _part.ScreenShots[_iIdx]);
                // The image is disposed before File.Delete so the file is no longer held open by
                // Image.FromFile.
                if (_pictureBox.Image != null)
                {
                    _pictureBox.Image.Dispose();
                    _pictureBox.Image = null;
                }

                File.Delete(sFilePath);
                _part.ScreenShots.RemoveAt(_iIdx);
                _iTotal--;

                // Deleting index 1 of 4 moves entries 2 and 3 to slots 1 and 2. Each entry is
                // renamed with the name GetScreenShotName gives for its new slot, and the file is
                // moved only if it exists.
                for (int iImage = _iIdx; iImage < _iTotal; iImage++)
                {
                    string sFilePathOld = Path.Combine(_strImageBasePath, _part.ScreenShots[iImage]);
                    string sFilePathNew = StreetPartBinding.GetScreenShotName(_part, iImage);
                    string sFilePathNewFull = Path.Combine(_strImageBasePath, sFilePathNew);
                    if (File.Exists(sFilePathOld))
                    {
                        File.Move(sFilePathOld, sFilePathNewFull);
                    }

                    _part.ScreenShots[iImage] = sFilePathNew;
                }

                // This shows the previous picture. Deleting index 0 of 3 leaves 2 entries, and the
                // index wraps from -1 to 1.
                _btnPrev_Click(null, null);
            }
            finally
            {
                // The finally block also runs on the early returns and when a file operation
                // throws. On every click, the list is written to the binding and the part is
                // saved.
                _partbind.SetScreenShots(_part.ScreenShots);
                _dataManager.UpdatePartInDB(_part);
            }
        }
    }
}
