/*
 * A dialog that edits one concealment, a start and end image index, in the concealment list of a
 * VariantWrapper. On load it fills the info fields and limits both spins to the route's image
 * range, with an updating flag held so the spins are not checked against each other. Spin edits
 * are checked so start never passes end, and the two filename boxes follow the chosen indices. On
 * OK the edited entry is removed and the picked range is merged with any ranges it overlaps. One
 * entry with padded timestamps is then inserted in StartIndex order. A visibility state read on
 * load is written back when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using log4net;
using AlvoZo.NET;
using AlvoZo.Properties;
using static AlvoZo.XML.Tools.ModelExplorerSettings;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.ModelExplorer
{
	public class ConcealmentConfigurationForm : TemplateDialogForm
	{
		private SimpleButton _btnOk;

		private TableLayoutPanel tableLayoutPanel1;

		private GroupControl _grpStart;

		private TableLayoutPanel tableLayoutPanel2;

		private LabelControl labelControl1;

		private LabelControl labelControl2;

		private TextEdit _textStartName;

		private SpinEdit _spinStart;

		private GroupControl _grpEnd;

		private TableLayoutPanel tableLayoutPanel3;

		private LabelControl labelControl3;

		private LabelControl labelControl4;

		private TextEdit _textEndName;

		private SpinEdit _spinEnd;

		private LabelControl labelControl5;

		private GroupControl _grpInfo;

		private TableLayoutPanel tableLayoutPanel4;

		private LabelControl labelControl7;

		private LabelControl labelControl6;

		private TextEdit _textPartName;

		private TextEdit _textPartImages;

		private readonly VariantWrapper _wrapper;

		/// <summary>
		/// The entry being edited, or null when a new range is being added; OK removes it from the
		/// list before merging.
		/// </summary>
		private readonly Concealment _con;

		private int _iSavedPanoramaTooltipState;

		/// <summary>
		/// True while OnFormLoad sets spin values, so OnStartEndSpinEditValueChanging does not
		/// cancel them.
		/// </summary>
		private bool _bUpdating;

		private System.ComponentModel.IContainer components;

		public int Variant
		{
			get
			{
				return _wrapper.PanoramaVariant;
			}
		}

		public ConcealmentConfigurationForm(VariantWrapper wrapper, Concealment con)
		{
			InitializeComponent();
			_wrapper = wrapper;
			_con = con;
		}

		/// <summary>
		/// A negative index leaves that box's text unchanged; the builder is cleared so the end
		/// name does not include the start name.
		/// </summary>
		private void UpdateImageNames()
		{
			StringBuilder stringBuilder = new StringBuilder(1024);
			int iImageIndex = Convert.ToInt32(_spinStart.Value);
			if (iImageIndex >= 0)
			{
				AlvoZoNET.GetPanoramaImageFilename(iImageIndex, stringBuilder);
				_textStartName.Text = stringBuilder.ToString();
			}
			stringBuilder.Clear();
			iImageIndex = Convert.ToInt32(_spinEnd.Value);
			if (iImageIndex >= 0)
			{
				AlvoZoNET.GetPanoramaImageFilename(Convert.ToInt32(_spinEnd.Value), stringBuilder);
				_textEndName.Text = stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Calling this a second time brings the open window forward instead of showing it again.
		/// </summary>
		public new void Show(IWin32Window parent)
		{
			if (!IsHandleCreated)
			{
				((Form)this).Show(parent);
				return;
			}
			BringToFront();
			Focus();
		}

		private void OnOkBtnClick(object sender, EventArgs e)
		{
			// Set before the checks, so the result is OK even when the method returns early at the
			// containment test.
			DialogResult = DialogResult.OK;
			try
			{
				int iStart = Convert.ToInt32(_spinStart.Value);
				int iEnd = Convert.ToInt32(_spinEnd.Value);
				if (_con != null && _wrapper.Concealments.Contains(_con))
				{
					_wrapper.Concealments.Remove(_con);
				}
				Concealment firstOverlap = null;
				Concealment lastOverlap = null;
				for (int i = 0; i < _wrapper.Concealments.Count; i++)
				{
					Concealment existing = _wrapper.Concealments[i];
					// Example: existing 10–20 and a pick of 12–15 returns here with nothing
					// inserted and the form still open.
					if (iStart >= existing.StartIndex && iEnd <= existing.EndIndex)
					{
						return;
					}
					// Keeps the first range that overlaps the picked range; the second match keeps
					// the last range that overlaps it.
					if (iEnd >= existing.StartIndex && iStart <= existing.EndIndex && firstOverlap == null)
					{
						firstOverlap = existing;
					}
					if (iEnd >= existing.StartIndex && iStart <= existing.EndIndex)
					{
						lastOverlap = existing;
					}
				}
				// Merging happens when any range overlaps the picked one; all overlapping ranges
				// from the first to the last are joined. This relies on the list
				// being sorted by StartIndex.
				if (firstOverlap != null)
				{
					// Example: list [5–8, 10–20, 30–40] and pick 15–32 gives first 10–20 and last
					// 30–40. The merged range is 10–40, and indices 2 down to 1 are removed.
					iStart = Math.Min(iStart, firstOverlap.StartIndex);
					if (lastOverlap == null)
					{
						lastOverlap = _wrapper.Concealments[_wrapper.Concealments.Count - 1];
					}
					iEnd = Math.Max(iEnd, lastOverlap.EndIndex);
					int iFirst = _wrapper.Concealments.IndexOf(firstOverlap);
					int iLast = _wrapper.Concealments.IndexOf(lastOverlap);
					// Removing from the highest index down keeps the lower indices valid while
					// entries are removed.
					for (int iRemove = iLast; iRemove >= iFirst; iRemove--)
					{
						_wrapper.Concealments.RemoveAt(iRemove);
					}
				}
				// Timestamps are widened by 0.002 on each side, and the start is kept at zero or
				// more.
				Concealment newConcealment = new Concealment(iStart, Math.Max(0f, AlvoZoNET.GetPanoramaImageTimestamp(iStart) - 0.002f), iEnd, AlvoZoNET.GetPanoramaImageTimestamp(iEnd) + 0.002f);
				int iInsert = 0;
				// Skips every entry whose StartIndex is at or below iStart, so the list stays
				// sorted by StartIndex. In the example above, 10–40 goes in at index 1, after 5–8.
				while (iInsert < _wrapper.Concealments.Count && iStart >= _wrapper.Concealments[iInsert].StartIndex)
				{
					iInsert++;
				}
				_wrapper.Concealments.Insert(iInsert, newConcealment);
				Close();
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Cancels a change that would put start above end or end below start. While this event
		/// runs, Value still holds the old number, so the names shown can lag until Leave updates
		/// them again.
		/// </summary>
		private void OnStartEndSpinEditValueChanging(object sender, ChangingEventArgs e)
		{
			if (_bUpdating)
			{
				return;
			}
			try
			{
				int iNewValue = Convert.ToInt32(e.NewValue);
				if (sender == _spinStart)
				{
					int iEnd = Convert.ToInt32(_spinEnd.Value);
					if (iNewValue > iEnd)
					{
						e.Cancel = true;
					}
				}
				else
				{
					int iStart = Convert.ToInt32(_spinStart.Value);
					if (iNewValue < iStart)
					{
						e.Cancel = true;
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
			finally
			{
				UpdateImageNames();
			}
		}

		private void OnStartEndSpinLeave(object sender, EventArgs e)
		{
			UpdateImageNames();
		}

		/// <summary>
		/// Setting a saved start before the end spin holds its value would be cancelled without the
		/// _bUpdating flag.
		/// </summary>
		private void OnFormLoad(object sender, EventArgs e)
		{
			_bUpdating = true;
			try
			{
				// This state is restored in OnFormClosed.
				_iSavedPanoramaTooltipState = AlvoZoNET.IsVisible(73);
				_textPartName.Text = _wrapper.Caption;
				int panoramaRouteStartImageIndex = AlvoZoNET.GetPanoramaRouteStartImageIndex(_wrapper.PanoramaVariant);
				int panoramaRouteEndImageIndex = AlvoZoNET.GetPanoramaRouteEndImageIndex(_wrapper.PanoramaVariant);
				TextEdit textEdit = _textPartImages;
				string[] astrText = new string[6]
				{
					null,
					null,
					null,
					null,
					null,
					null
				};
				// The route range includes both ends; for example, indices 100 to 149 give 50
				// images.
				int iImageCount = panoramaRouteEndImageIndex - panoramaRouteStartImageIndex + 1;
				astrText[0] = iImageCount.ToString();
				astrText[1] = Resources.strPanoramaModelConcealmentConfigurationFormPictures;
				astrText[2] = panoramaRouteStartImageIndex.ToString();
				astrText[3] = Resources.strPanoramaModelConcealmentConfigurationFormTo;
				astrText[4] = panoramaRouteEndImageIndex.ToString();
				astrText[5] = Resources.strPanoramaModelConcealmentConfigurationFormClosed;
				textEdit.Text = string.Concat(astrText);
				if (_con != null)
				{
					_spinStart.Value = _con.StartIndex;
					_spinEnd.Value = _con.EndIndex;
				}
				// The limits are set after the saved values, and both spins share the route's
				// range.
				_spinStart.Properties.MinValue = (_spinEnd.Properties.MinValue = panoramaRouteStartImageIndex);
				_spinStart.Properties.MaxValue = (_spinEnd.Properties.MaxValue = panoramaRouteEndImageIndex);
				UpdateImageNames();
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
			finally
			{
				_bUpdating = false;
			}
		}

		private void OnFormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				AlvoZoNET.SetVisible(73, _iSavedPanoramaTooltipState);
			}
			catch (Exception ex)
			{
				LogManager.GetLogger(GetType()).Error(ex.Message, ex);
				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout from resources and hooks up the OK, spin, load and close handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(AlvoZo.UI.Tools.ModelExplorer.ConcealmentConfigurationForm));
			this._btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this._grpStart = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this._textStartName = new DevExpress.XtraEditors.TextEdit();
			this._spinStart = new DevExpress.XtraEditors.SpinEdit();
			this._grpEnd = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this._textEndName = new DevExpress.XtraEditors.TextEdit();
			this._spinEnd = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this._grpInfo = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this._textPartName = new DevExpress.XtraEditors.TextEdit();
			this._textPartImages = new DevExpress.XtraEditors.TextEdit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._grpStart)).BeginInit();
			this._grpStart.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._textStartName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._spinStart.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._grpEnd)).BeginInit();
			this._grpEnd.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._textEndName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._spinEnd.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._grpInfo)).BeginInit();
			this._grpInfo.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._textPartName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textPartImages.Properties)).BeginInit();
			this.SuspendLayout();
			componentResourceManager.ApplyResources(this._lblDescription, "_lblDescription");
			this._lblDescription.Appearance.DisabledImage = ((System.Drawing.Image)(componentResourceManager.GetObject("_lblDescription.Appearance.DisabledImage")));
			this._lblDescription.Appearance.Font = ((System.Drawing.Font)(componentResourceManager.GetObject("_lblDescription.Appearance.Font")));
			this._lblDescription.Appearance.FontSizeDelta = ((int)(componentResourceManager.GetObject("_lblDescription.Appearance.FontSizeDelta")));
			this._lblDescription.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(componentResourceManager.GetObject("_lblDescription.Appearance.FontStyleDelta")));
			this._lblDescription.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(componentResourceManager.GetObject("_lblDescription.Appearance.GradientMode")));
			this._lblDescription.Appearance.HoverImage = ((System.Drawing.Image)(componentResourceManager.GetObject("_lblDescription.Appearance.HoverImage")));
			this._lblDescription.Appearance.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("_lblDescription.Appearance.Image")));
			this._lblDescription.Appearance.PressedImage = ((System.Drawing.Image)(componentResourceManager.GetObject("_lblDescription.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this._lblDescription, componentResourceManager.GetString("_lblDescription.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblDescription, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("_lblDescription.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblDescription, componentResourceManager.GetString("_lblDescription.HelpString"));
			this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(componentResourceManager.GetObject("_lblDescription.ShowHelp"))));
			componentResourceManager.ApplyResources(this._lblTitle, "_lblTitle");
			this._lblTitle.Appearance.DisabledImage = ((System.Drawing.Image)(componentResourceManager.GetObject("_lblTitle.Appearance.DisabledImage")));
			this._lblTitle.Appearance.Font = ((System.Drawing.Font)(componentResourceManager.GetObject("_lblTitle.Appearance.Font")));
			this._lblTitle.Appearance.FontSizeDelta = ((int)(componentResourceManager.GetObject("_lblTitle.Appearance.FontSizeDelta")));
			this._lblTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(componentResourceManager.GetObject("_lblTitle.Appearance.FontStyleDelta")));
			this._lblTitle.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(componentResourceManager.GetObject("_lblTitle.Appearance.GradientMode")));
			this._lblTitle.Appearance.HoverImage = ((System.Drawing.Image)(componentResourceManager.GetObject("_lblTitle.Appearance.HoverImage")));
			this._lblTitle.Appearance.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("_lblTitle.Appearance.Image")));
			this._lblTitle.Appearance.PressedImage = ((System.Drawing.Image)(componentResourceManager.GetObject("_lblTitle.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this._lblTitle, componentResourceManager.GetString("_lblTitle.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._lblTitle, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("_lblTitle.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblTitle, componentResourceManager.GetString("_lblTitle.HelpString"));
			this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(componentResourceManager.GetObject("_lblTitle.ShowHelp"))));
			componentResourceManager.ApplyResources(this._hlpProvider, "_hlpProvider");
			componentResourceManager.ApplyResources(this._btnOk, "_btnOk");
			this.tableLayoutPanel1.SetColumnSpan(this._btnOk, 3);
			this._hlpProvider.SetHelpKeyword(this._btnOk, componentResourceManager.GetString("_btnOk.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._btnOk, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("_btnOk.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._btnOk, componentResourceManager.GetString("_btnOk.HelpString"));
			this._btnOk.Name = "_btnOk";
			this._hlpProvider.SetShowHelp(this._btnOk, ((bool)(componentResourceManager.GetObject("_btnOk.ShowHelp"))));
			this._btnOk.Click += new System.EventHandler(this.OnOkBtnClick);
			componentResourceManager.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this._btnOk, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this._grpStart, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this._grpEnd, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.labelControl5, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this._grpInfo, 0, 0);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel1, componentResourceManager.GetString("tableLayoutPanel1.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("tableLayoutPanel1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel1, componentResourceManager.GetString("tableLayoutPanel1.HelpString"));
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(componentResourceManager.GetObject("tableLayoutPanel1.ShowHelp"))));
			componentResourceManager.ApplyResources(this._grpStart, "_grpStart");
			this._grpStart.Controls.Add(this.tableLayoutPanel2);
			this._hlpProvider.SetHelpKeyword(this._grpStart, componentResourceManager.GetString("_grpStart.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._grpStart, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("_grpStart.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._grpStart, componentResourceManager.GetString("_grpStart.HelpString"));
			this._grpStart.Name = "_grpStart";
			this._hlpProvider.SetShowHelp(this._grpStart, ((bool)(componentResourceManager.GetObject("_grpStart.ShowHelp"))));
			componentResourceManager.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.labelControl1, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.labelControl2, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this._textStartName, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this._spinStart, 1, 0);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel2, componentResourceManager.GetString("tableLayoutPanel2.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel2, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("tableLayoutPanel2.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel2, componentResourceManager.GetString("tableLayoutPanel2.HelpString"));
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(componentResourceManager.GetObject("tableLayoutPanel2.ShowHelp"))));
			componentResourceManager.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Appearance.DisabledImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl1.Appearance.DisabledImage")));
			this.labelControl1.Appearance.Font = ((System.Drawing.Font)(componentResourceManager.GetObject("labelControl1.Appearance.Font")));
			this.labelControl1.Appearance.FontSizeDelta = ((int)(componentResourceManager.GetObject("labelControl1.Appearance.FontSizeDelta")));
			this.labelControl1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(componentResourceManager.GetObject("labelControl1.Appearance.FontStyleDelta")));
			this.labelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(componentResourceManager.GetObject("labelControl1.Appearance.GradientMode")));
			this.labelControl1.Appearance.HoverImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl1.Appearance.HoverImage")));
			this.labelControl1.Appearance.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl1.Appearance.Image")));
			this.labelControl1.Appearance.PressedImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl1.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl1, componentResourceManager.GetString("labelControl1.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl1, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("labelControl1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl1, componentResourceManager.GetString("labelControl1.HelpString"));
			this.labelControl1.Name = "labelControl1";
			this._hlpProvider.SetShowHelp(this.labelControl1, ((bool)(componentResourceManager.GetObject("labelControl1.ShowHelp"))));
			componentResourceManager.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Appearance.DisabledImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl2.Appearance.DisabledImage")));
			this.labelControl2.Appearance.Font = ((System.Drawing.Font)(componentResourceManager.GetObject("labelControl2.Appearance.Font")));
			this.labelControl2.Appearance.FontSizeDelta = ((int)(componentResourceManager.GetObject("labelControl2.Appearance.FontSizeDelta")));
			this.labelControl2.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(componentResourceManager.GetObject("labelControl2.Appearance.FontStyleDelta")));
			this.labelControl2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(componentResourceManager.GetObject("labelControl2.Appearance.GradientMode")));
			this.labelControl2.Appearance.HoverImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl2.Appearance.HoverImage")));
			this.labelControl2.Appearance.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl2.Appearance.Image")));
			this.labelControl2.Appearance.PressedImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl2.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl2, componentResourceManager.GetString("labelControl2.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl2, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("labelControl2.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl2, componentResourceManager.GetString("labelControl2.HelpString"));
			this.labelControl2.Name = "labelControl2";
			this._hlpProvider.SetShowHelp(this.labelControl2, ((bool)(componentResourceManager.GetObject("labelControl2.ShowHelp"))));
			componentResourceManager.ApplyResources(this._textStartName, "_textStartName");
			this._hlpProvider.SetHelpKeyword(this._textStartName, componentResourceManager.GetString("_textStartName.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._textStartName, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("_textStartName.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._textStartName, componentResourceManager.GetString("_textStartName.HelpString"));
			this._textStartName.Name = "_textStartName";
			this._textStartName.Properties.AccessibleDescription = componentResourceManager.GetString("_textStartName.Properties.AccessibleDescription");
			this._textStartName.Properties.AccessibleName = componentResourceManager.GetString("_textStartName.Properties.AccessibleName");
			this._textStartName.Properties.AutoHeight = ((bool)(componentResourceManager.GetObject("_textStartName.Properties.AutoHeight")));
			this._textStartName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._textStartName.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._textStartName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(componentResourceManager.GetObject("_textStartName.Properties.Mask.AutoComplete")));
			this._textStartName.Properties.Mask.BeepOnError = ((bool)(componentResourceManager.GetObject("_textStartName.Properties.Mask.BeepOnError")));
			this._textStartName.Properties.Mask.EditMask = componentResourceManager.GetString("_textStartName.Properties.Mask.EditMask");
			this._textStartName.Properties.Mask.IgnoreMaskBlank = ((bool)(componentResourceManager.GetObject("_textStartName.Properties.Mask.IgnoreMaskBlank")));
			this._textStartName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(componentResourceManager.GetObject("_textStartName.Properties.Mask.MaskType")));
			this._textStartName.Properties.Mask.PlaceHolder = ((char)(componentResourceManager.GetObject("_textStartName.Properties.Mask.PlaceHolder")));
			this._textStartName.Properties.Mask.SaveLiteral = ((bool)(componentResourceManager.GetObject("_textStartName.Properties.Mask.SaveLiteral")));
			this._textStartName.Properties.Mask.ShowPlaceHolders = ((bool)(componentResourceManager.GetObject("_textStartName.Properties.Mask.ShowPlaceHolders")));
			this._textStartName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(componentResourceManager.GetObject("_textStartName.Properties.Mask.UseMaskAsDisplayFormat")));
			this._textStartName.Properties.NullValuePrompt = componentResourceManager.GetString("_textStartName.Properties.NullValuePrompt");
			this._textStartName.Properties.NullValuePromptShowForEmptyValue = ((bool)(componentResourceManager.GetObject("_textStartName.Properties.NullValuePromptShowForEmptyValue")));
			this._textStartName.Properties.ReadOnly = true;
			this._hlpProvider.SetShowHelp(this._textStartName, ((bool)(componentResourceManager.GetObject("_textStartName.ShowHelp"))));
			componentResourceManager.ApplyResources(this._spinStart, "_spinStart");
			this._hlpProvider.SetHelpKeyword(this._spinStart, componentResourceManager.GetString("_spinStart.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._spinStart, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("_spinStart.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._spinStart, componentResourceManager.GetString("_spinStart.HelpString"));
			this._spinStart.Name = "_spinStart";
			this._spinStart.Properties.AccessibleDescription = componentResourceManager.GetString("_spinStart.Properties.AccessibleDescription");
			this._spinStart.Properties.AccessibleName = componentResourceManager.GetString("_spinStart.Properties.AccessibleName");
			this._spinStart.Properties.AutoHeight = ((bool)(componentResourceManager.GetObject("_spinStart.Properties.AutoHeight")));
			this._spinStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(componentResourceManager.GetObject("_spinStart.Properties.Buttons"))))});
			this._spinStart.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._spinStart.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(componentResourceManager.GetObject("_spinStart.Properties.Mask.AutoComplete")));
			this._spinStart.Properties.Mask.BeepOnError = ((bool)(componentResourceManager.GetObject("_spinStart.Properties.Mask.BeepOnError")));
			this._spinStart.Properties.Mask.EditMask = componentResourceManager.GetString("_spinStart.Properties.Mask.EditMask");
			this._spinStart.Properties.Mask.IgnoreMaskBlank = ((bool)(componentResourceManager.GetObject("_spinStart.Properties.Mask.IgnoreMaskBlank")));
			this._spinStart.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(componentResourceManager.GetObject("_spinStart.Properties.Mask.MaskType")));
			this._spinStart.Properties.Mask.PlaceHolder = ((char)(componentResourceManager.GetObject("_spinStart.Properties.Mask.PlaceHolder")));
			this._spinStart.Properties.Mask.SaveLiteral = ((bool)(componentResourceManager.GetObject("_spinStart.Properties.Mask.SaveLiteral")));
			this._spinStart.Properties.Mask.ShowPlaceHolders = ((bool)(componentResourceManager.GetObject("_spinStart.Properties.Mask.ShowPlaceHolders")));
			this._spinStart.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(componentResourceManager.GetObject("_spinStart.Properties.Mask.UseMaskAsDisplayFormat")));
			this._spinStart.Properties.NullValuePrompt = componentResourceManager.GetString("_spinStart.Properties.NullValuePrompt");
			this._spinStart.Properties.NullValuePromptShowForEmptyValue = ((bool)(componentResourceManager.GetObject("_spinStart.Properties.NullValuePromptShowForEmptyValue")));
			this._hlpProvider.SetShowHelp(this._spinStart, ((bool)(componentResourceManager.GetObject("_spinStart.ShowHelp"))));
			this._spinStart.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnStartEndSpinEditValueChanging);
			this._spinStart.Leave += new System.EventHandler(this.OnStartEndSpinLeave);
			componentResourceManager.ApplyResources(this._grpEnd, "_grpEnd");
			this._grpEnd.Controls.Add(this.tableLayoutPanel3);
			this._hlpProvider.SetHelpKeyword(this._grpEnd, componentResourceManager.GetString("_grpEnd.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._grpEnd, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("_grpEnd.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._grpEnd, componentResourceManager.GetString("_grpEnd.HelpString"));
			this._grpEnd.Name = "_grpEnd";
			this._hlpProvider.SetShowHelp(this._grpEnd, ((bool)(componentResourceManager.GetObject("_grpEnd.ShowHelp"))));
			componentResourceManager.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.labelControl3, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.labelControl4, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this._textEndName, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this._spinEnd, 1, 0);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel3, componentResourceManager.GetString("tableLayoutPanel3.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel3, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("tableLayoutPanel3.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel3, componentResourceManager.GetString("tableLayoutPanel3.HelpString"));
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel3, ((bool)(componentResourceManager.GetObject("tableLayoutPanel3.ShowHelp"))));
			componentResourceManager.ApplyResources(this.labelControl3, "labelControl3");
			this.labelControl3.Appearance.DisabledImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl3.Appearance.DisabledImage")));
			this.labelControl3.Appearance.Font = ((System.Drawing.Font)(componentResourceManager.GetObject("labelControl3.Appearance.Font")));
			this.labelControl3.Appearance.FontSizeDelta = ((int)(componentResourceManager.GetObject("labelControl3.Appearance.FontSizeDelta")));
			this.labelControl3.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(componentResourceManager.GetObject("labelControl3.Appearance.FontStyleDelta")));
			this.labelControl3.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(componentResourceManager.GetObject("labelControl3.Appearance.GradientMode")));
			this.labelControl3.Appearance.HoverImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl3.Appearance.HoverImage")));
			this.labelControl3.Appearance.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl3.Appearance.Image")));
			this.labelControl3.Appearance.PressedImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl3.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl3, componentResourceManager.GetString("labelControl3.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl3, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("labelControl3.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl3, componentResourceManager.GetString("labelControl3.HelpString"));
			this.labelControl3.Name = "labelControl3";
			this._hlpProvider.SetShowHelp(this.labelControl3, ((bool)(componentResourceManager.GetObject("labelControl3.ShowHelp"))));
			componentResourceManager.ApplyResources(this.labelControl4, "labelControl4");
			this.labelControl4.Appearance.DisabledImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl4.Appearance.DisabledImage")));
			this.labelControl4.Appearance.Font = ((System.Drawing.Font)(componentResourceManager.GetObject("labelControl4.Appearance.Font")));
			this.labelControl4.Appearance.FontSizeDelta = ((int)(componentResourceManager.GetObject("labelControl4.Appearance.FontSizeDelta")));
			this.labelControl4.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(componentResourceManager.GetObject("labelControl4.Appearance.FontStyleDelta")));
			this.labelControl4.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(componentResourceManager.GetObject("labelControl4.Appearance.GradientMode")));
			this.labelControl4.Appearance.HoverImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl4.Appearance.HoverImage")));
			this.labelControl4.Appearance.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl4.Appearance.Image")));
			this.labelControl4.Appearance.PressedImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl4.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl4, componentResourceManager.GetString("labelControl4.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl4, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("labelControl4.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl4, componentResourceManager.GetString("labelControl4.HelpString"));
			this.labelControl4.Name = "labelControl4";
			this._hlpProvider.SetShowHelp(this.labelControl4, ((bool)(componentResourceManager.GetObject("labelControl4.ShowHelp"))));
			componentResourceManager.ApplyResources(this._textEndName, "_textEndName");
			this._hlpProvider.SetHelpKeyword(this._textEndName, componentResourceManager.GetString("_textEndName.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._textEndName, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("_textEndName.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._textEndName, componentResourceManager.GetString("_textEndName.HelpString"));
			this._textEndName.Name = "_textEndName";
			this._textEndName.Properties.AccessibleDescription = componentResourceManager.GetString("_textEndName.Properties.AccessibleDescription");
			this._textEndName.Properties.AccessibleName = componentResourceManager.GetString("_textEndName.Properties.AccessibleName");
			this._textEndName.Properties.AutoHeight = ((bool)(componentResourceManager.GetObject("_textEndName.Properties.AutoHeight")));
			this._textEndName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._textEndName.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._textEndName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(componentResourceManager.GetObject("_textEndName.Properties.Mask.AutoComplete")));
			this._textEndName.Properties.Mask.BeepOnError = ((bool)(componentResourceManager.GetObject("_textEndName.Properties.Mask.BeepOnError")));
			this._textEndName.Properties.Mask.EditMask = componentResourceManager.GetString("_textEndName.Properties.Mask.EditMask");
			this._textEndName.Properties.Mask.IgnoreMaskBlank = ((bool)(componentResourceManager.GetObject("_textEndName.Properties.Mask.IgnoreMaskBlank")));
			this._textEndName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(componentResourceManager.GetObject("_textEndName.Properties.Mask.MaskType")));
			this._textEndName.Properties.Mask.PlaceHolder = ((char)(componentResourceManager.GetObject("_textEndName.Properties.Mask.PlaceHolder")));
			this._textEndName.Properties.Mask.SaveLiteral = ((bool)(componentResourceManager.GetObject("_textEndName.Properties.Mask.SaveLiteral")));
			this._textEndName.Properties.Mask.ShowPlaceHolders = ((bool)(componentResourceManager.GetObject("_textEndName.Properties.Mask.ShowPlaceHolders")));
			this._textEndName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(componentResourceManager.GetObject("_textEndName.Properties.Mask.UseMaskAsDisplayFormat")));
			this._textEndName.Properties.NullValuePrompt = componentResourceManager.GetString("_textEndName.Properties.NullValuePrompt");
			this._textEndName.Properties.NullValuePromptShowForEmptyValue = ((bool)(componentResourceManager.GetObject("_textEndName.Properties.NullValuePromptShowForEmptyValue")));
			this._textEndName.Properties.ReadOnly = true;
			this._hlpProvider.SetShowHelp(this._textEndName, ((bool)(componentResourceManager.GetObject("_textEndName.ShowHelp"))));
			componentResourceManager.ApplyResources(this._spinEnd, "_spinEnd");
			this._hlpProvider.SetHelpKeyword(this._spinEnd, componentResourceManager.GetString("_spinEnd.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._spinEnd, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("_spinEnd.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._spinEnd, componentResourceManager.GetString("_spinEnd.HelpString"));
			this._spinEnd.Name = "_spinEnd";
			this._spinEnd.Properties.AccessibleDescription = componentResourceManager.GetString("_spinEnd.Properties.AccessibleDescription");
			this._spinEnd.Properties.AccessibleName = componentResourceManager.GetString("_spinEnd.Properties.AccessibleName");
			this._spinEnd.Properties.AutoHeight = ((bool)(componentResourceManager.GetObject("_spinEnd.Properties.AutoHeight")));
			this._spinEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(componentResourceManager.GetObject("_spinEnd.Properties.Buttons"))))});
			this._spinEnd.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._spinEnd.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(componentResourceManager.GetObject("_spinEnd.Properties.Mask.AutoComplete")));
			this._spinEnd.Properties.Mask.BeepOnError = ((bool)(componentResourceManager.GetObject("_spinEnd.Properties.Mask.BeepOnError")));
			this._spinEnd.Properties.Mask.EditMask = componentResourceManager.GetString("_spinEnd.Properties.Mask.EditMask");
			this._spinEnd.Properties.Mask.IgnoreMaskBlank = ((bool)(componentResourceManager.GetObject("_spinEnd.Properties.Mask.IgnoreMaskBlank")));
			this._spinEnd.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(componentResourceManager.GetObject("_spinEnd.Properties.Mask.MaskType")));
			this._spinEnd.Properties.Mask.PlaceHolder = ((char)(componentResourceManager.GetObject("_spinEnd.Properties.Mask.PlaceHolder")));
			this._spinEnd.Properties.Mask.SaveLiteral = ((bool)(componentResourceManager.GetObject("_spinEnd.Properties.Mask.SaveLiteral")));
			this._spinEnd.Properties.Mask.ShowPlaceHolders = ((bool)(componentResourceManager.GetObject("_spinEnd.Properties.Mask.ShowPlaceHolders")));
			this._spinEnd.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(componentResourceManager.GetObject("_spinEnd.Properties.Mask.UseMaskAsDisplayFormat")));
			this._spinEnd.Properties.NullValuePrompt = componentResourceManager.GetString("_spinEnd.Properties.NullValuePrompt");
			this._spinEnd.Properties.NullValuePromptShowForEmptyValue = ((bool)(componentResourceManager.GetObject("_spinEnd.Properties.NullValuePromptShowForEmptyValue")));
			this._hlpProvider.SetShowHelp(this._spinEnd, ((bool)(componentResourceManager.GetObject("_spinEnd.ShowHelp"))));
			this._spinEnd.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnStartEndSpinEditValueChanging);
			this._spinEnd.Leave += new System.EventHandler(this.OnStartEndSpinLeave);
			componentResourceManager.ApplyResources(this.labelControl5, "labelControl5");
			this.labelControl5.Appearance.DisabledImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl5.Appearance.DisabledImage")));
			this.labelControl5.Appearance.FontSizeDelta = ((int)(componentResourceManager.GetObject("labelControl5.Appearance.FontSizeDelta")));
			this.labelControl5.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(componentResourceManager.GetObject("labelControl5.Appearance.FontStyleDelta")));
			this.labelControl5.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(componentResourceManager.GetObject("labelControl5.Appearance.GradientMode")));
			this.labelControl5.Appearance.HoverImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl5.Appearance.HoverImage")));
			this.labelControl5.Appearance.Image = global::AlvoZo.Properties.Resources.imgNavigateRight24;
			this.labelControl5.Appearance.PressedImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl5.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl5, componentResourceManager.GetString("labelControl5.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl5, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("labelControl5.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl5, componentResourceManager.GetString("labelControl5.HelpString"));
			this.labelControl5.Name = "labelControl5";
			this._hlpProvider.SetShowHelp(this.labelControl5, ((bool)(componentResourceManager.GetObject("labelControl5.ShowHelp"))));
			componentResourceManager.ApplyResources(this._grpInfo, "_grpInfo");
			this.tableLayoutPanel1.SetColumnSpan(this._grpInfo, 3);
			this._grpInfo.Controls.Add(this.tableLayoutPanel4);
			this._hlpProvider.SetHelpKeyword(this._grpInfo, componentResourceManager.GetString("_grpInfo.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._grpInfo, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("_grpInfo.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._grpInfo, componentResourceManager.GetString("_grpInfo.HelpString"));
			this._grpInfo.Name = "_grpInfo";
			this._hlpProvider.SetShowHelp(this._grpInfo, ((bool)(componentResourceManager.GetObject("_grpInfo.ShowHelp"))));
			componentResourceManager.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
			this.tableLayoutPanel4.Controls.Add(this.labelControl7, 0, 1);
			this.tableLayoutPanel4.Controls.Add(this.labelControl6, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this._textPartName, 1, 0);
			this.tableLayoutPanel4.Controls.Add(this._textPartImages, 1, 1);
			this._hlpProvider.SetHelpKeyword(this.tableLayoutPanel4, componentResourceManager.GetString("tableLayoutPanel4.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.tableLayoutPanel4, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("tableLayoutPanel4.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.tableLayoutPanel4, componentResourceManager.GetString("tableLayoutPanel4.HelpString"));
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this._hlpProvider.SetShowHelp(this.tableLayoutPanel4, ((bool)(componentResourceManager.GetObject("tableLayoutPanel4.ShowHelp"))));
			componentResourceManager.ApplyResources(this.labelControl7, "labelControl7");
			this.labelControl7.Appearance.DisabledImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl7.Appearance.DisabledImage")));
			this.labelControl7.Appearance.Font = ((System.Drawing.Font)(componentResourceManager.GetObject("labelControl7.Appearance.Font")));
			this.labelControl7.Appearance.FontSizeDelta = ((int)(componentResourceManager.GetObject("labelControl7.Appearance.FontSizeDelta")));
			this.labelControl7.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(componentResourceManager.GetObject("labelControl7.Appearance.FontStyleDelta")));
			this.labelControl7.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(componentResourceManager.GetObject("labelControl7.Appearance.GradientMode")));
			this.labelControl7.Appearance.HoverImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl7.Appearance.HoverImage")));
			this.labelControl7.Appearance.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl7.Appearance.Image")));
			this.labelControl7.Appearance.PressedImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl7.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl7, componentResourceManager.GetString("labelControl7.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl7, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("labelControl7.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl7, componentResourceManager.GetString("labelControl7.HelpString"));
			this.labelControl7.Name = "labelControl7";
			this._hlpProvider.SetShowHelp(this.labelControl7, ((bool)(componentResourceManager.GetObject("labelControl7.ShowHelp"))));
			componentResourceManager.ApplyResources(this.labelControl6, "labelControl6");
			this.labelControl6.Appearance.DisabledImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl6.Appearance.DisabledImage")));
			this.labelControl6.Appearance.Font = ((System.Drawing.Font)(componentResourceManager.GetObject("labelControl6.Appearance.Font")));
			this.labelControl6.Appearance.FontSizeDelta = ((int)(componentResourceManager.GetObject("labelControl6.Appearance.FontSizeDelta")));
			this.labelControl6.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(componentResourceManager.GetObject("labelControl6.Appearance.FontStyleDelta")));
			this.labelControl6.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(componentResourceManager.GetObject("labelControl6.Appearance.GradientMode")));
			this.labelControl6.Appearance.HoverImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl6.Appearance.HoverImage")));
			this.labelControl6.Appearance.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl6.Appearance.Image")));
			this.labelControl6.Appearance.PressedImage = ((System.Drawing.Image)(componentResourceManager.GetObject("labelControl6.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this.labelControl6, componentResourceManager.GetString("labelControl6.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this.labelControl6, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("labelControl6.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.labelControl6, componentResourceManager.GetString("labelControl6.HelpString"));
			this.labelControl6.Name = "labelControl6";
			this._hlpProvider.SetShowHelp(this.labelControl6, ((bool)(componentResourceManager.GetObject("labelControl6.ShowHelp"))));
			componentResourceManager.ApplyResources(this._textPartName, "_textPartName");
			this._hlpProvider.SetHelpKeyword(this._textPartName, componentResourceManager.GetString("_textPartName.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._textPartName, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("_textPartName.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._textPartName, componentResourceManager.GetString("_textPartName.HelpString"));
			this._textPartName.Name = "_textPartName";
			this._textPartName.Properties.AccessibleDescription = componentResourceManager.GetString("_textPartName.Properties.AccessibleDescription");
			this._textPartName.Properties.AccessibleName = componentResourceManager.GetString("_textPartName.Properties.AccessibleName");
			this._textPartName.Properties.AutoHeight = ((bool)(componentResourceManager.GetObject("_textPartName.Properties.AutoHeight")));
			this._textPartName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._textPartName.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._textPartName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(componentResourceManager.GetObject("_textPartName.Properties.Mask.AutoComplete")));
			this._textPartName.Properties.Mask.BeepOnError = ((bool)(componentResourceManager.GetObject("_textPartName.Properties.Mask.BeepOnError")));
			this._textPartName.Properties.Mask.EditMask = componentResourceManager.GetString("_textPartName.Properties.Mask.EditMask");
			this._textPartName.Properties.Mask.IgnoreMaskBlank = ((bool)(componentResourceManager.GetObject("_textPartName.Properties.Mask.IgnoreMaskBlank")));
			this._textPartName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(componentResourceManager.GetObject("_textPartName.Properties.Mask.MaskType")));
			this._textPartName.Properties.Mask.PlaceHolder = ((char)(componentResourceManager.GetObject("_textPartName.Properties.Mask.PlaceHolder")));
			this._textPartName.Properties.Mask.SaveLiteral = ((bool)(componentResourceManager.GetObject("_textPartName.Properties.Mask.SaveLiteral")));
			this._textPartName.Properties.Mask.ShowPlaceHolders = ((bool)(componentResourceManager.GetObject("_textPartName.Properties.Mask.ShowPlaceHolders")));
			this._textPartName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(componentResourceManager.GetObject("_textPartName.Properties.Mask.UseMaskAsDisplayFormat")));
			this._textPartName.Properties.NullValuePrompt = componentResourceManager.GetString("_textPartName.Properties.NullValuePrompt");
			this._textPartName.Properties.NullValuePromptShowForEmptyValue = ((bool)(componentResourceManager.GetObject("_textPartName.Properties.NullValuePromptShowForEmptyValue")));
			this._textPartName.Properties.ReadOnly = true;
			this._hlpProvider.SetShowHelp(this._textPartName, ((bool)(componentResourceManager.GetObject("_textPartName.ShowHelp"))));
			componentResourceManager.ApplyResources(this._textPartImages, "_textPartImages");
			this._hlpProvider.SetHelpKeyword(this._textPartImages, componentResourceManager.GetString("_textPartImages.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this._textPartImages, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("_textPartImages.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._textPartImages, componentResourceManager.GetString("_textPartImages.HelpString"));
			this._textPartImages.Name = "_textPartImages";
			this._textPartImages.Properties.AccessibleDescription = componentResourceManager.GetString("_textPartImages.Properties.AccessibleDescription");
			this._textPartImages.Properties.AccessibleName = componentResourceManager.GetString("_textPartImages.Properties.AccessibleName");
			this._textPartImages.Properties.AutoHeight = ((bool)(componentResourceManager.GetObject("_textPartImages.Properties.AutoHeight")));
			this._textPartImages.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this._textPartImages.Properties.LookAndFeel.TouchUIMode = DevExpress.LookAndFeel.TouchUIMode.False;
			this._textPartImages.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(componentResourceManager.GetObject("_textPartImages.Properties.Mask.AutoComplete")));
			this._textPartImages.Properties.Mask.BeepOnError = ((bool)(componentResourceManager.GetObject("_textPartImages.Properties.Mask.BeepOnError")));
			this._textPartImages.Properties.Mask.EditMask = componentResourceManager.GetString("_textPartImages.Properties.Mask.EditMask");
			this._textPartImages.Properties.Mask.IgnoreMaskBlank = ((bool)(componentResourceManager.GetObject("_textPartImages.Properties.Mask.IgnoreMaskBlank")));
			this._textPartImages.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(componentResourceManager.GetObject("_textPartImages.Properties.Mask.MaskType")));
			this._textPartImages.Properties.Mask.PlaceHolder = ((char)(componentResourceManager.GetObject("_textPartImages.Properties.Mask.PlaceHolder")));
			this._textPartImages.Properties.Mask.SaveLiteral = ((bool)(componentResourceManager.GetObject("_textPartImages.Properties.Mask.SaveLiteral")));
			this._textPartImages.Properties.Mask.ShowPlaceHolders = ((bool)(componentResourceManager.GetObject("_textPartImages.Properties.Mask.ShowPlaceHolders")));
			this._textPartImages.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(componentResourceManager.GetObject("_textPartImages.Properties.Mask.UseMaskAsDisplayFormat")));
			this._textPartImages.Properties.NullValuePrompt = componentResourceManager.GetString("_textPartImages.Properties.NullValuePrompt");
			this._textPartImages.Properties.NullValuePromptShowForEmptyValue = ((bool)(componentResourceManager.GetObject("_textPartImages.Properties.NullValuePromptShowForEmptyValue")));
			this._textPartImages.Properties.ReadOnly = true;
			this._hlpProvider.SetShowHelp(this._textPartImages, ((bool)(componentResourceManager.GetObject("_textPartImages.ShowHelp"))));
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this._hlpProvider.SetHelpKeyword(this, componentResourceManager.GetString("$this.HelpKeyword"));
			this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(componentResourceManager.GetObject("$this.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this, componentResourceManager.GetString("$this.HelpString"));
			this.Name = "ConcealmentConfigurationForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(componentResourceManager.GetObject("$this.ShowHelp"))));
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._grpStart)).EndInit();
			this._grpStart.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._textStartName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._spinStart.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._grpEnd)).EndInit();
			this._grpEnd.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._textEndName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._spinEnd.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._grpInfo)).EndInit();
			this._grpInfo.ResumeLayout(false);
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._textPartName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._textPartImages.Properties)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
