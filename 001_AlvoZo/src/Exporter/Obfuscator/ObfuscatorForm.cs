#region NameSpaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraBars;
using log4net;
using AlvoZo.Properties;
using AlvoZo.Utils;
using AlvoZo.XML.Applications;
using Shared.Core;
using Shared.UI.Forms;
using Color = System.Drawing.Color;


#endregion


namespace AlvoZo.Exporter.Obfuscator
{
	#region Class: ObfuscatorForm

	public class ObfuscatorForm : TemplateDialogForm
	{
		#region Variables

		private AlvoZo.Exporter.Obfuscator.ObfuscatorImage _obImage;

		/// <summary>
		/// Read on load, on every refresh and on save, and replaced on disk by a successful save.
		/// </summary>
		private readonly string _strImagePath;

		/// <summary>
		/// Used only as the JPEG encoder quality parameter, and only when the path ends in ".jpg".
		/// </summary>
		private readonly int _iJpegQuality;

		/// <summary>
		/// May be null. Its items are copied by reference into `_obImage`'s list on load; the
		/// caller's list object itself is not the one edited.
		/// </summary>
		private readonly List<Obfuscation> _listInitialObfuscations;

		/// <summary>
		/// Set around the programmatic color assignment in `OnFormLoad` so `OnMarkerColorChanged`
		/// does not write that value back into the settings.
		/// </summary>
		private bool _bUpdating;

		#endregion


		#region Properties

		/// <summary>
		/// Gets the obfuscations.
		/// </summary>
		/// <value>
		/// The obfuscations.
		/// </value>
		public List<Obfuscation> Obfuscations
		{
			// Returns the live list that the add and remove handlers edit, so a caller reading it
			// after the dialog closes sees the user's changes, including the wrapped copies.
			get { return _obImage == null ? null : _obImage.Obfuscations.List; }
		} //Obfuscations

		#endregion


		#region Methods

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="ObfuscatorForm"/> class.
		/// </summary>
		/// <param name="strImagePath">The STR image path.</param>
		/// <param name="iJpegQuality">The i jpeg quality.</param>
		/// <param name="listObfuscationses">The list obfuscationses.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObfuscatorForm(string strImagePath, int iJpegQuality, List<Obfuscation> listObfuscationses)
		{
			InitializeComponent();

			_strImagePath = strImagePath;
			_iJpegQuality = iJpegQuality;
			_listInitialObfuscations = listObfuscationses;
		}//Construction

		#endregion


		#region PointToImagePixel

		/// <summary>
		/// Points to image pixel.
		/// </summary>
		/// <param name="p">The p.</param>
		/// <param name="iX">The i x.</param>
		/// <param name="iY">The i y.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PointToImagePixel(Point p, out int iX, out int iY)
		{
			// Control coordinates are scaled by the ratio of image size to picture-box size.
			// Example: a click at x=200 in a 400-wide box over a 3000-wide image gives 0.5 × 3000
			// = 1500. With no image, (0,0) is returned.
			if(_picMain.Image == null)
			{
				iX = iY = 0;
				return;
			} //If

			double dXNorm = p.X / (double) _picMain.Width;
			double dYNorm = p.Y / (double) _picMain.Height;

			iX = (int) Math.Round(dXNorm * _picMain.Image.Width);
			iY = (int) Math.Round(dYNorm * _picMain.Image.Height);
		} //PointToImagePixel

		#endregion


		#region AddObfuscation

		/// <summary>
		/// Adds the obfuscation.
		/// </summary>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Obfuscation AddObfuscation(int x, int y)
		{
			var pano3DSets = AlvoZoSettings.GetInstance();

			// In Pixelize mode the mask is typed Pixelize and given yellow; otherwise it is a
			// Color mask with the configured color. Its radius is the spin-edit value.
			Obfuscation ob = GetNewObfuscation(x, y, Convert.ToInt32(_barSpinMaskSize.EditValue), pano3DSets.ObfuscationMode == AlvoZoSettings.ObfuscationType.Pixelize ? ObfuscationType.Pixelize : ObfuscationType.Color, pano3DSets.ObfuscationMode == AlvoZoSettings.ObfuscationType.Pixelize ? Color.Yellow : pano3DSets.ObfuscationColor);
			ob.Name = _obImage.Name;
			_obImage.Obfuscations.List.Add(ob);

			var performer = new Obfuscator();
			performer.PerformObfuscate(_obImage, ob, true, true);

			// ich gehe davon aus, das maximal 3 obfuscations hinzugefuegt werden müssen.
			// nichts hinzufuegen, wenn auf der seite nichts übersteht
			if(x - ob.RadiusX < 0)
			{
				// ob rechts ausserhalb
				var xExtraRight = _obImage.Image.Width + x;
				// The copy sits one image width to the right of the click. Example: width 4000,
				// x=20, radius 50 gives 20−50<0, so a copy at 4020 covers columns 3970–4000 on the
				// right edge.
				Obfuscation obCopy = GetNewObfuscation(xExtraRight, y, Convert.ToInt32(_barSpinMaskSize.EditValue), pano3DSets.ObfuscationMode == AlvoZoSettings.ObfuscationType.Pixelize ? ObfuscationType.Pixelize : ObfuscationType.Color, pano3DSets.ObfuscationMode == AlvoZoSettings.ObfuscationType.Pixelize ? Color.Yellow : pano3DSets.ObfuscationColor);
				obCopy.Name = _obImage.Name;
				_obImage.Obfuscations.List.Add(obCopy);
				performer.PerformObfuscate(_obImage, obCopy, true, true);
			} //If

			// Mirror case. Example: width 4000, x=3980, radius 50 gives 4030>4000, so a copy at
			// −20 covers columns 0–30. Both branches can fire for a radius wider than half the
			// image.
			if(x + ob.RadiusX > _obImage.Image.Width)
			{
				// ob links ausserhalb
				var xExtraLeft = -(_obImage.Image.Width - x);
				Obfuscation obCopy = GetNewObfuscation(xExtraLeft, y, Convert.ToInt32(_barSpinMaskSize.EditValue), pano3DSets.ObfuscationMode == AlvoZoSettings.ObfuscationType.Pixelize ? ObfuscationType.Pixelize : ObfuscationType.Color, pano3DSets.ObfuscationMode == AlvoZoSettings.ObfuscationType.Pixelize ? Color.Yellow : pano3DSets.ObfuscationColor);
				obCopy.Name = _obImage.Name;
				_obImage.Obfuscations.List.Add(obCopy);
				performer.PerformObfuscate(_obImage, obCopy, true, true);
			} //If

			// Marks the list as changed; the `Invalidate` makes the picture box repaint the bitmap
			// that was just drawn on.
			_obImage.Obfuscations.Dirty = true;
			_picMain.Invalidate();

			return ob;
		} //AddObfuscation

		#endregion


		#region GetNewObfuscation

		/// <param name="type">The type.</param>
		/// <param name="col">The col.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Obfuscation GetNewObfuscation(int iX, int iY, int iRadius, ObfuscationType type, Color col)
		{
			var ob = new Obfuscation(Origin.User);
			ob.Type = type;
			// The geometry is fixed to Ellipse here, so the switch below always takes the first
			// branch.
			ob.GeometryType = GeometryType.Ellipse;

			switch(ob.GeometryType)
			{
				case GeometryType.Rectangle:
				case GeometryType.Ellipse:
					ob.CenterX = iX;
					ob.CenterY = iY;
					// Equal radii make the ellipse a circle of the spin-edit size.
					ob.RadiusX = ob.RadiusY = iRadius;
					ob.ColorR = col.R;
					ob.ColorG = col.G;
					ob.ColorB = col.B;
					ob.ColorA = col.A;

					break;

				default:
					throw new NotImplementedException();
			} //Switch

			return ob;
		} //GetNewObfuscation

		#endregion


		#region TryRemoveObfuscation

		/// <param name="bRek">The b rek.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool TryRemoveObfuscation(int x, int y, bool bRek = false)
		{
			bool bRem = false;
			if(_obImage != null)
			{
				float tolerance = Convert.ToSingle(_barSpinMaskSize.EditValue);

				// Matches are collected first and removed afterwards, because removing from a
				// `List` during `foreach` throws `InvalidOperationException`.
				var listRemove = new List<Obfuscation>();
				foreach(Obfuscation obfuscation in _obImage.Obfuscations.List)
				{
					if(CheckIntersection(obfuscation, x, y, tolerance == 0 ? Math.Max(obfuscation.RadiusX, obfuscation.RadiusY) : tolerance))
					{
						listRemove.Add(obfuscation);
						bRem = true;
					} //If
				} //ForEach

				if(listRemove.Count > 0)
				{
					_obImage.Obfuscations.Dirty = true;
					foreach(Obfuscation obRem in listRemove)
					{
						bool bRemoved = _obImage.Obfuscations.List.Remove(obRem);

						if(bRemoved && obRem.Origin == Origin.ImageRecognition)
						{
							if(!_obImage.Obfuscations.ListDeletedImageRecognition.Contains(obRem))
							{
								_obImage.Obfuscations.ListDeletedImageRecognition.Add(obRem);
							} //If
						} //If
					} //ForEach

					// Removed masks are already drawn into the bitmap, so the image is reloaded
					// from the file and the remaining list is re-applied.
					RefreshImage();
				} //If

				if(!bRek)
				{
					if(x + tolerance > _obImage.Image.Width)
					{
						// Example: width 4000, x=3990, tolerance 50 gives 4040>4000, so xRek=−10
						// finds a copy placed left of zero.
						int xRek = (int) Math.Round(x - (double) _obImage.Image.Width);
						bRem |= TryRemoveObfuscation(xRek, y, true);
					} //If

					if(x - tolerance < 0)
					{
						// Example: x=10, tolerance 50 gives −40<0, so xRek=4010 finds a copy
						// placed past the right edge. The result is true if any pass removed
						// something.
						int xRek = (int) Math.Round(_obImage.Image.Width + (double) x);
						bRem |= TryRemoveObfuscation(xRek, y, true);
					} //If
				} //If
			} //If
			return bRem;
		} //TryRemoveObfuscation

		#endregion


		#region RefreshImage

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshImage()
		{
			_obImage.ObfuscationsPerformed.Clear();
			using(var fsBitmap = new FileStream(_strImagePath, FileMode.Open))
			{
				var btmTemp = new Bitmap(fsBitmap);
				_obImage.Image = btmTemp;
				fsBitmap.Close();
			} //Using

			var perf = new Obfuscator();
			perf.PerformObfuscate(_obImage, false, true);

			_picMain.Image = _obImage.Image;
			_picMain.Invalidate();
		} //RefreshImage

		#endregion

		#endregion

		
		#region Events

		#region OnMarkerColorChanged

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMarkerColorChanged(object sender, EventArgs e)
		{
			// Ignores the change raised by `OnFormLoad`'s own assignment.
			if (_bUpdating)
			{
				return;
			} //If

			var pano3DSets = AlvoZoSettings.GetInstance();
			pano3DSets.ObfuscationColor = (Color)_barEditMarkerColor.EditValue;
		} //OnMarkerColorChanged

		#endregion


		#region OnPixelateBtnClick

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPixelateBtnClick(object sender, ItemClickEventArgs e)
		{
			var pano3DSets = AlvoZoSettings.GetInstance();
			pano3DSets.ObfuscationMode = AlvoZoSettings.ObfuscationType.Pixelize;

			_barBtnPixelate.Down = true;
			_barBtnMarker.Down = false;
		} //OnPixelateBtnClick

		#endregion


		#region OnMarkerBtnClick

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMarkerBtnClick(object sender, ItemClickEventArgs e)
		{
			var pano3DSets = AlvoZoSettings.GetInstance();
			pano3DSets.ObfuscationMode = AlvoZoSettings.ObfuscationType.Colorize;

			_barBtnPixelate.Down = false;
			_barBtnMarker.Down = true;
		} //OnMarkerBtnClick

		#endregion


		#region OnSaveBtnClick

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSaveBtnClick(object sender, EventArgs e)
        {
            // Obtained before the `try` so the `finally` can remove its directory whether or not
            // the save succeeds.
            var strTempPath = PathHelper.GetTempFilename("AlvoZoObfuscator", "img");

            try
			{
				// nur wenn anonymisiert wird, muss auch gepseichert werden (falls vorher anonymisiert wurde und dann alle Anonymisierungen entfernt wurden)
				if(_obImage.Obfuscations.List.Count > 0)
				{
					// speichern des angepassten Bildes
					_obImage.ObfuscationsPerformed.Clear();

					CoreTools.TestFileAccess(_strImagePath, false);
					ImageFormat fmtSource;
					// The bitmap is copied so the file handle is released at the end of the
					// `using`, which the later delete of this file needs. The source format is
					// kept for saving non-JPEG files.
					using(var fsBitmap = new FileStream(_strImagePath, FileMode.Open, FileAccess.Read, FileShare.Read))
					{
						using(var btmSource = new Bitmap(fsBitmap))
						{
							_obImage.Image = new Bitmap(btmSource);
							fmtSource = btmSource.RawFormat;
						} //Using
						fsBitmap.Close();
					} //Using

					// Imagefilter ausführen
					var perf = new Obfuscator();
					perf.PerformObfuscate(_obImage, false, false);

					string strImageType = Path.GetExtension(_strImagePath);

					// The temp file takes the original's extension.
					strTempPath = Path.ChangeExtension(strTempPath, strImageType);

					if(!Directory.Exists(Path.GetDirectoryName(strTempPath)))
					{
						Directory.CreateDirectory(Path.GetDirectoryName(strTempPath));
					} //If

					// A stale temp file is deleted first. On failure, a forced GC and finalizer
					// run may release handles held by undisposed objects before one retry. A
					// second failure is only logged and saving continues.
					try
					{
						if(File.Exists(strTempPath))
						{
							File.Delete(strTempPath);
						} //If
					} //Try
					catch(Exception exDel)
					{
						try
						{
							GC.Collect();
							GC.WaitForPendingFinalizers();
							
// ReSharper disable ConditionIsAlwaysTrueOrFalse
                            if (File.Exists(strTempPath))
                                File.Delete(strTempPath);
                            // ReSharper restore ConditionIsAlwaysTrueOrFalse
						} //Try
						catch(Exception exDoubleDel)
						{
							LogManager.GetLogger(GetType()).Error(exDel.Message, exDoubleDel);
						} //Catch
					} //Catch

					// Case-insensitive ".jpg" match only; other extensions, ".jpeg" included, fall
					// through to saving in the source's raw format.
					if(_strImagePath.ToLower().EndsWith(".jpg"))
					{
						ImageCodecInfo encoder = ScreenshotHelper.GetEncoder(ImageFormat.Jpeg);
						var myEncoder = Encoder.Quality;
						var myEncoderParameters = new EncoderParameters(1);
						// The quality parameter must be an `Int64`, hence the conversion.
						var myEncoderParameter = new EncoderParameter(myEncoder, Convert.ToInt64(_iJpegQuality));
						myEncoderParameters.Param[0] = myEncoderParameter;
						_obImage.Image.Save(strTempPath, encoder, myEncoderParameters);
					} //If
					else
					{
						_obImage.Image.Save(strTempPath, fmtSource);
					} //Else
						
					// The original is deleted before the move because `File.Move` throws when the
					// destination exists. The same GC-and-retry fallback applies.
					try
					{
						if(File.Exists(_strImagePath))
						{
							File.Delete(_strImagePath);
						} //If
					} //Try
					catch(Exception exDel)
					{
						try
						{
							GC.Collect();
							GC.WaitForPendingFinalizers();
							
// ReSharper disable ConditionIsAlwaysTrueOrFalse
                            if (File.Exists(_strImagePath))
                                File.Delete(_strImagePath);
                            // ReSharper restore ConditionIsAlwaysTrueOrFalse
						} //Try
						catch(Exception exDoubleDel)
						{
							LogManager.GetLogger(GetType()).Error(exDel.Message, exDoubleDel);
						} //Catch
					} //Catch

					File.Move(strTempPath, _strImagePath);
				} //If

				// Reached also when the list is empty, in which case the file is left untouched.
				Close();
			} //Try
			catch(Exception exSave)
			{
				// Errors are logged and shown, and the dialog stays open.
				LogManager.GetLogger(GetType()).Error(exSave.Message, exSave);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exSave, true);
			} //Catch
		    finally
		    {
                try
                {
                    // Deletes the whole directory containing the temp file, recursively; failures
                    // are only logged.
                    Directory.Delete(Path.GetDirectoryName(strTempPath), true);
                } //Try
                catch (Exception exDel)
                {
                    LogManager.GetLogger(GetType()).Error(exDel.Message, exDel);
                } //Catch
		    } //Finally
		} //OnSaveBtnClick

		#endregion


		#region OnFormLoad

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFormLoad(object sender, EventArgs args)
		{
			try
			{
				_obImage = new AlvoZo.Exporter.Obfuscator.ObfuscatorImage();
				_obImage.FileNameOriginal = _strImagePath;
				if(_listInitialObfuscations != null)
				{
					_obImage.Obfuscations.List.AddRange(_listInitialObfuscations);
				} //If

				// Image once loaded, doesn't load it once again. Therefor load it without Image.FromFile
				CoreTools.TestFileAccess(_strImagePath, false);
				using(var fsBitmap = new FileStream(_strImagePath, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					using(var btmSource = new Bitmap(fsBitmap))
					{
						// The copy shares its `Bitmap` object with `_picMain.Image` below, so
						// later drawing on `_obImage.Image` shows up after an invalidate.
						_obImage.Image = new Bitmap(btmSource);
					} //Using
					fsBitmap.Close();
				} //Using

				_picMain.Image = _obImage.Image;
			
				// The stored radius is raised to the spin minimum if it is lower. Example: a
				// stored 5 becomes 10.
				_barSpinMaskSize.EditValue = Math.Max((decimal) AlvoZoSettings.GetInstance().ObfuscationRadius, repositoryItemSpinEdit1.MinValue);

				var workingArea = new Size(Screen.PrimaryScreen.WorkingArea.Width - 100, Screen.PrimaryScreen.WorkingArea.Height - 100);
				// The form is sized to 60% of the image width and 70% of its height, capped at the
				// primary working area minus 100. Example: a 6000×3000 image on a 1920×1040 area
				// gives min(3600,1820)=1820 by min(2100,940)=940.
				Size = new Size(Convert.ToInt32(Math.Min(_picMain.Image.Width * 0.6f, workingArea.Width)), Convert.ToInt32(Math.Min(_picMain.Image.Height * 0.7f, workingArea.Height)));

				var pano3DSets = AlvoZoSettings.GetInstance();
				_barBtnPixelate.Down = pano3DSets.ObfuscationMode == AlvoZoSettings.ObfuscationType.Pixelize;
				_barBtnMarker.Down = pano3DSets.ObfuscationMode == AlvoZoSettings.ObfuscationType.Colorize;

				_bUpdating = true;
				_barEditMarkerColor.EditValue = pano3DSets.ObfuscationColor;
				_bUpdating = false;

				var performer = new Obfuscator();
				performer.PerformObfuscate(_obImage, false, true);
			} //Try
			catch (Exception exFormLoad)
			{
				// After a failure the form stays open, possibly with no image loaded.
				LogManager.GetLogger(GetType()).Error(exFormLoad.Message, exFormLoad);
				TemplateMessageBox.ShowDialog(this, Resources.strError, exFormLoad, true);
			} //Catch
		} //OnFormLoad

		#endregion


		#region OnFormClosing

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			var pano3DSets = AlvoZoSettings.GetInstance();
			// The chosen radius is persisted and restored on the next load.
			pano3DSets.ObfuscationRadius = Convert.ToInt32(_barSpinMaskSize.EditValue);
		} //OnFormClosing

		#endregion


		#region OnMouseDown

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				PointToImagePixel(e.Location, out int iX, out int iY);

				AddObfuscation(iX, iY);
			} //If
			else if(e.Button == MouseButtons.Right)
			{
				PointToImagePixel(e.Location, out int iX, out int iY);

				// Right click repaints only when something was removed.
				if(TryRemoveObfuscation(iX, iY))
				{
					_picMain.Invalidate();
				} //If
			} //Else If
		} //OnMouseDown

		#endregion

		#endregion


		#region Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// `components` is the designer container created in `InitializeComponent`.
			if(disposing && (components != null))
			{
				components.Dispose();
			} //If

			base.Dispose(disposing);
		} //Dispose

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObfuscatorForm));
			this._picMain = new System.Windows.Forms.PictureBox();
			this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
			this._mgrBar = new DevExpress.XtraBars.BarManager(this.components);
			this._barObfuscation = new DevExpress.XtraBars.Bar();
			this._barLblMaskSize = new DevExpress.XtraBars.BarStaticItem();
			this._barSpinMaskSize = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this._barBtnPixelate = new DevExpress.XtraBars.BarButtonItem();
			this._barBtnMarker = new DevExpress.XtraBars.BarButtonItem();
			this._barEditMarkerColor = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemColorPickEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.repositoryItemColorPickEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
			this._btnSave = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this._picMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._mgrBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).BeginInit();
			this.SuspendLayout();
			// 
			// _lblDescription
			// 
			resources.ApplyResources(this._lblDescription, "_lblDescription");
			this._lblDescription.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.DisabledImage")));
			this._lblDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblDescription.Appearance.Font")));
			this._lblDescription.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblDescription.Appearance.FontSizeDelta")));
			this._lblDescription.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblDescription.Appearance.FontStyleDelta")));
			this._lblDescription.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblDescription.Appearance.GradientMode")));
			this._lblDescription.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.HoverImage")));
			this._lblDescription.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.Image")));
			this._lblDescription.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblDescription.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this._lblDescription, ((string)(resources.GetObject("_lblDescription.HelpKeyword"))));
			this._hlpProvider.SetHelpNavigator(this._lblDescription, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblDescription.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblDescription, ((string)(resources.GetObject("_lblDescription.HelpString"))));
			this._hlpProvider.SetShowHelp(this._lblDescription, ((bool)(resources.GetObject("_lblDescription.ShowHelp"))));
			// 
			// _lblTitle
			// 
			resources.ApplyResources(this._lblTitle, "_lblTitle");
			this._lblTitle.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.DisabledImage")));
			this._lblTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("_lblTitle.Appearance.Font")));
			this._lblTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("_lblTitle.Appearance.FontSizeDelta")));
			this._lblTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_lblTitle.Appearance.FontStyleDelta")));
			this._lblTitle.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("_lblTitle.Appearance.GradientMode")));
			this._lblTitle.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.HoverImage")));
			this._lblTitle.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.Image")));
			this._lblTitle.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("_lblTitle.Appearance.PressedImage")));
			this._hlpProvider.SetHelpKeyword(this._lblTitle, ((string)(resources.GetObject("_lblTitle.HelpKeyword"))));
			this._hlpProvider.SetHelpNavigator(this._lblTitle, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_lblTitle.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._lblTitle, ((string)(resources.GetObject("_lblTitle.HelpString"))));
			this._hlpProvider.SetShowHelp(this._lblTitle, ((bool)(resources.GetObject("_lblTitle.ShowHelp"))));
			// 
			// _hlpProvider
			// 
			resources.ApplyResources(this._hlpProvider, "_hlpProvider");
			// 
			// _picMain
			// 
			resources.ApplyResources(this._picMain, "_picMain");
			this._hlpProvider.SetHelpKeyword(this._picMain, ((string)(resources.GetObject("_picMain.HelpKeyword"))));
			this._hlpProvider.SetHelpNavigator(this._picMain, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_picMain.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._picMain, ((string)(resources.GetObject("_picMain.HelpString"))));
			this._picMain.Name = "_picMain";
			this._hlpProvider.SetShowHelp(this._picMain, ((bool)(resources.GetObject("_picMain.ShowHelp"))));
			this._picMain.TabStop = false;
			this._picMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			// 
			// standaloneBarDockControl1
			// 
			resources.ApplyResources(this.standaloneBarDockControl1, "standaloneBarDockControl1");
			this.standaloneBarDockControl1.Appearance.FontSizeDelta = ((int)(resources.GetObject("standaloneBarDockControl1.Appearance.FontSizeDelta")));
			this.standaloneBarDockControl1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("standaloneBarDockControl1.Appearance.FontStyleDelta")));
			this.standaloneBarDockControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("standaloneBarDockControl1.Appearance.GradientMode")));
			this.standaloneBarDockControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("standaloneBarDockControl1.Appearance.Image")));
			this.standaloneBarDockControl1.CausesValidation = false;
			this._hlpProvider.SetHelpKeyword(this.standaloneBarDockControl1, ((string)(resources.GetObject("standaloneBarDockControl1.HelpKeyword"))));
			this._hlpProvider.SetHelpNavigator(this.standaloneBarDockControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("standaloneBarDockControl1.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.standaloneBarDockControl1, ((string)(resources.GetObject("standaloneBarDockControl1.HelpString"))));
			this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
			this._hlpProvider.SetShowHelp(this.standaloneBarDockControl1, ((bool)(resources.GetObject("standaloneBarDockControl1.ShowHelp"))));
			// 
			// _mgrBar
			// 
			this._mgrBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this._barObfuscation});
			this._mgrBar.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("_mgrBar.Categories")))});
			this._mgrBar.DockControls.Add(this.barDockControlTop);
			this._mgrBar.DockControls.Add(this.barDockControlBottom);
			this._mgrBar.DockControls.Add(this.barDockControlLeft);
			this._mgrBar.DockControls.Add(this.barDockControlRight);
			this._mgrBar.DockControls.Add(this.standaloneBarDockControl1);
			this._mgrBar.Form = this;
			this._mgrBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._barLblMaskSize,
            this._barSpinMaskSize,
            this._barBtnPixelate,
            this._barBtnMarker,
            this._barEditMarkerColor});
			this._mgrBar.MaxItemId = 6;
			this._mgrBar.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit1,
            this.repositoryItemColorPickEdit1,
            this.repositoryItemColorPickEdit2});
			// 
			// _barObfuscation
			// 
			this._barObfuscation.BarName = "Main";
			this._barObfuscation.DockCol = 0;
			this._barObfuscation.DockRow = 0;
			this._barObfuscation.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
			this._barObfuscation.FloatLocation = new System.Drawing.Point(329, 238);
			this._barObfuscation.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblMaskSize),
            new DevExpress.XtraBars.LinkPersistInfo(this._barSpinMaskSize),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPixelate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnMarker, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barEditMarkerColor)});
			this._barObfuscation.OptionsBar.AllowQuickCustomization = false;
			this._barObfuscation.OptionsBar.DisableCustomization = true;
			this._barObfuscation.OptionsBar.DrawBorder = false;
			this._barObfuscation.OptionsBar.DrawDragBorder = false;
			this._barObfuscation.OptionsBar.UseWholeRow = true;
			this._barObfuscation.StandaloneBarDockControl = this.standaloneBarDockControl1;
			resources.ApplyResources(this._barObfuscation, "_barObfuscation");
			// 
			// _barLblMaskSize
			// 
			resources.ApplyResources(this._barLblMaskSize, "_barLblMaskSize");
			this._barLblMaskSize.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			this._barLblMaskSize.CategoryGuid = new System.Guid("9c9c07ee-93f9-42c6-ab95-d9cdb8c30a70");
			this._barLblMaskSize.Id = 0;
			this._barLblMaskSize.ItemAppearance.Disabled.Font = ((System.Drawing.Font)(resources.GetObject("_barLblMaskSize.ItemAppearance.Disabled.Font")));
			this._barLblMaskSize.ItemAppearance.Disabled.FontSizeDelta = ((int)(resources.GetObject("_barLblMaskSize.ItemAppearance.Disabled.FontSizeDelta")));
			this._barLblMaskSize.ItemAppearance.Disabled.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblMaskSize.ItemAppearance.Disabled.FontStyleDelta")));
			this._barLblMaskSize.ItemAppearance.Disabled.Options.UseFont = true;
			this._barLblMaskSize.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_barLblMaskSize.ItemAppearance.Hovered.Font")));
			this._barLblMaskSize.ItemAppearance.Hovered.FontSizeDelta = ((int)(resources.GetObject("_barLblMaskSize.ItemAppearance.Hovered.FontSizeDelta")));
			this._barLblMaskSize.ItemAppearance.Hovered.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblMaskSize.ItemAppearance.Hovered.FontStyleDelta")));
			this._barLblMaskSize.ItemAppearance.Hovered.Options.UseFont = true;
			this._barLblMaskSize.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("_barLblMaskSize.ItemAppearance.Normal.Font")));
			this._barLblMaskSize.ItemAppearance.Normal.FontSizeDelta = ((int)(resources.GetObject("_barLblMaskSize.ItemAppearance.Normal.FontSizeDelta")));
			this._barLblMaskSize.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblMaskSize.ItemAppearance.Normal.FontStyleDelta")));
			this._barLblMaskSize.ItemAppearance.Normal.Options.UseFont = true;
			this._barLblMaskSize.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_barLblMaskSize.ItemAppearance.Pressed.Font")));
			this._barLblMaskSize.ItemAppearance.Pressed.FontSizeDelta = ((int)(resources.GetObject("_barLblMaskSize.ItemAppearance.Pressed.FontSizeDelta")));
			this._barLblMaskSize.ItemAppearance.Pressed.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("_barLblMaskSize.ItemAppearance.Pressed.FontStyleDelta")));
			this._barLblMaskSize.ItemAppearance.Pressed.Options.UseFont = true;
			this._barLblMaskSize.Name = "_barLblMaskSize";
			this._barLblMaskSize.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// _barSpinMaskSize
			// 
			resources.ApplyResources(this._barSpinMaskSize, "_barSpinMaskSize");
			this._barSpinMaskSize.CategoryGuid = new System.Guid("9c9c07ee-93f9-42c6-ab95-d9cdb8c30a70");
			this._barSpinMaskSize.Edit = this.repositoryItemSpinEdit1;
			this._barSpinMaskSize.Id = 1;
			this._barSpinMaskSize.Name = "_barSpinMaskSize";
			// 
			// repositoryItemSpinEdit1
			// 
			resources.ApplyResources(this.repositoryItemSpinEdit1, "repositoryItemSpinEdit1");
			this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemSpinEdit1.Buttons")))),
            });
			this.repositoryItemSpinEdit1.IsFloatValue = false;
			this.repositoryItemSpinEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemSpinEdit1.Mask.AutoComplete")));
			this.repositoryItemSpinEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemSpinEdit1.Mask.BeepOnError")));
			this.repositoryItemSpinEdit1.Mask.EditMask = ((string)(resources.GetObject("repositoryItemSpinEdit1.Mask.EditMask")));
			this.repositoryItemSpinEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemSpinEdit1.Mask.IgnoreMaskBlank")));
			this.repositoryItemSpinEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemSpinEdit1.Mask.MaskType")));
			this.repositoryItemSpinEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemSpinEdit1.Mask.PlaceHolder")));
			this.repositoryItemSpinEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemSpinEdit1.Mask.SaveLiteral")));
			this.repositoryItemSpinEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemSpinEdit1.Mask.ShowPlaceHolders")));
			this.repositoryItemSpinEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemSpinEdit1.Mask.UseMaskAsDisplayFormat")));
			this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.repositoryItemSpinEdit1.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
			// 
			// _barBtnPixelate
			// 
			resources.ApplyResources(this._barBtnPixelate, "_barBtnPixelate");
			this._barBtnPixelate.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			this._barBtnPixelate.CategoryGuid = new System.Guid("9c9c07ee-93f9-42c6-ab95-d9cdb8c30a70");
			this._barBtnPixelate.Glyph = global::AlvoZo.Properties.Resources.imgPixelate16;
			this._barBtnPixelate.Id = 2;
			this._barBtnPixelate.Name = "_barBtnPixelate";
			this._barBtnPixelate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPixelateBtnClick);
			// 
			// _barBtnMarker
			// 
			resources.ApplyResources(this._barBtnMarker, "_barBtnMarker");
			this._barBtnMarker.AllowDrawArrow = true;
			this._barBtnMarker.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			this._barBtnMarker.CategoryGuid = new System.Guid("9c9c07ee-93f9-42c6-ab95-d9cdb8c30a70");
			this._barBtnMarker.Glyph = global::AlvoZo.Properties.Resources.imgCircle16;
			this._barBtnMarker.Id = 3;
			this._barBtnMarker.Name = "_barBtnMarker";
			this._barBtnMarker.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMarkerBtnClick);
			// 
			// _barEditMarkerColor
			// 
			resources.ApplyResources(this._barEditMarkerColor, "_barEditMarkerColor");
			this._barEditMarkerColor.CategoryGuid = new System.Guid("9c9c07ee-93f9-42c6-ab95-d9cdb8c30a70");
			this._barEditMarkerColor.Edit = this.repositoryItemColorPickEdit2;
			this._barEditMarkerColor.Id = 5;
			this._barEditMarkerColor.Name = "_barEditMarkerColor";
			this._barEditMarkerColor.EditValueChanged += new System.EventHandler(this.OnMarkerColorChanged);
			// 
			// repositoryItemColorPickEdit2
			// 
			resources.ApplyResources(this.repositoryItemColorPickEdit2, "repositoryItemColorPickEdit2");
			this.repositoryItemColorPickEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorPickEdit2.Buttons"))))});
			this.repositoryItemColorPickEdit2.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemColorPickEdit2.Mask.AutoComplete")));
			this.repositoryItemColorPickEdit2.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemColorPickEdit2.Mask.BeepOnError")));
			this.repositoryItemColorPickEdit2.Mask.EditMask = ((string)(resources.GetObject("repositoryItemColorPickEdit2.Mask.EditMask")));
			this.repositoryItemColorPickEdit2.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemColorPickEdit2.Mask.IgnoreMaskBlank")));
			this.repositoryItemColorPickEdit2.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemColorPickEdit2.Mask.MaskType")));
			this.repositoryItemColorPickEdit2.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemColorPickEdit2.Mask.PlaceHolder")));
			this.repositoryItemColorPickEdit2.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemColorPickEdit2.Mask.SaveLiteral")));
			this.repositoryItemColorPickEdit2.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemColorPickEdit2.Mask.ShowPlaceHolders")));
			this.repositoryItemColorPickEdit2.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemColorPickEdit2.Mask.UseMaskAsDisplayFormat")));
			this.repositoryItemColorPickEdit2.Name = "repositoryItemColorPickEdit2";
			// 
			// barDockControlTop
			// 
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			this.barDockControlTop.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlTop.Appearance.FontSizeDelta")));
			this.barDockControlTop.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControlTop.Appearance.FontStyleDelta")));
			this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
			this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
			this.barDockControlTop.CausesValidation = false;
			this._hlpProvider.SetHelpKeyword(this.barDockControlTop, ((string)(resources.GetObject("barDockControlTop.HelpKeyword"))));
			this._hlpProvider.SetHelpNavigator(this.barDockControlTop, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("barDockControlTop.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.barDockControlTop, ((string)(resources.GetObject("barDockControlTop.HelpString"))));
			this._hlpProvider.SetShowHelp(this.barDockControlTop, ((bool)(resources.GetObject("barDockControlTop.ShowHelp"))));
			// 
			// barDockControlBottom
			// 
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			this.barDockControlBottom.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlBottom.Appearance.FontSizeDelta")));
			this.barDockControlBottom.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControlBottom.Appearance.FontStyleDelta")));
			this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
			this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
			this.barDockControlBottom.CausesValidation = false;
			this._hlpProvider.SetHelpKeyword(this.barDockControlBottom, ((string)(resources.GetObject("barDockControlBottom.HelpKeyword"))));
			this._hlpProvider.SetHelpNavigator(this.barDockControlBottom, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("barDockControlBottom.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.barDockControlBottom, ((string)(resources.GetObject("barDockControlBottom.HelpString"))));
			this._hlpProvider.SetShowHelp(this.barDockControlBottom, ((bool)(resources.GetObject("barDockControlBottom.ShowHelp"))));
			// 
			// barDockControlLeft
			// 
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			this.barDockControlLeft.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlLeft.Appearance.FontSizeDelta")));
			this.barDockControlLeft.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControlLeft.Appearance.FontStyleDelta")));
			this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
			this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
			this.barDockControlLeft.CausesValidation = false;
			this._hlpProvider.SetHelpKeyword(this.barDockControlLeft, ((string)(resources.GetObject("barDockControlLeft.HelpKeyword"))));
			this._hlpProvider.SetHelpNavigator(this.barDockControlLeft, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("barDockControlLeft.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.barDockControlLeft, ((string)(resources.GetObject("barDockControlLeft.HelpString"))));
			this._hlpProvider.SetShowHelp(this.barDockControlLeft, ((bool)(resources.GetObject("barDockControlLeft.ShowHelp"))));
			// 
			// barDockControlRight
			// 
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			this.barDockControlRight.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlRight.Appearance.FontSizeDelta")));
			this.barDockControlRight.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControlRight.Appearance.FontStyleDelta")));
			this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
			this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
			this.barDockControlRight.CausesValidation = false;
			this._hlpProvider.SetHelpKeyword(this.barDockControlRight, ((string)(resources.GetObject("barDockControlRight.HelpKeyword"))));
			this._hlpProvider.SetHelpNavigator(this.barDockControlRight, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("barDockControlRight.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this.barDockControlRight, ((string)(resources.GetObject("barDockControlRight.HelpString"))));
			this._hlpProvider.SetShowHelp(this.barDockControlRight, ((bool)(resources.GetObject("barDockControlRight.ShowHelp"))));
			// 
			// repositoryItemColorPickEdit1
			// 
			resources.ApplyResources(this.repositoryItemColorPickEdit1, "repositoryItemColorPickEdit1");
			this.repositoryItemColorPickEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorPickEdit1.Buttons"))))});
			this.repositoryItemColorPickEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemColorPickEdit1.Mask.AutoComplete")));
			this.repositoryItemColorPickEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemColorPickEdit1.Mask.BeepOnError")));
			this.repositoryItemColorPickEdit1.Mask.EditMask = ((string)(resources.GetObject("repositoryItemColorPickEdit1.Mask.EditMask")));
			this.repositoryItemColorPickEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemColorPickEdit1.Mask.IgnoreMaskBlank")));
			this.repositoryItemColorPickEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemColorPickEdit1.Mask.MaskType")));
			this.repositoryItemColorPickEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemColorPickEdit1.Mask.PlaceHolder")));
			this.repositoryItemColorPickEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemColorPickEdit1.Mask.SaveLiteral")));
			this.repositoryItemColorPickEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemColorPickEdit1.Mask.ShowPlaceHolders")));
			this.repositoryItemColorPickEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemColorPickEdit1.Mask.UseMaskAsDisplayFormat")));
			this.repositoryItemColorPickEdit1.Name = "repositoryItemColorPickEdit1";
			// 
			// _btnSave
			// 
			resources.ApplyResources(this._btnSave, "_btnSave");
			this._hlpProvider.SetHelpKeyword(this._btnSave, ((string)(resources.GetObject("_btnSave.HelpKeyword"))));
			this._hlpProvider.SetHelpNavigator(this._btnSave, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_btnSave.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this._btnSave, ((string)(resources.GetObject("_btnSave.HelpString"))));
			this._btnSave.Name = "_btnSave";
			this._hlpProvider.SetShowHelp(this._btnSave, ((bool)(resources.GetObject("_btnSave.ShowHelp"))));
			this._btnSave.Click += new System.EventHandler(this.OnSaveBtnClick);
			// 
			// ObfuscatorForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this._btnSave);
			this.Controls.Add(this._picMain);
			this.Controls.Add(this.standaloneBarDockControl1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this._hlpProvider.SetHelpKeyword(this, ((string)(resources.GetObject("$this.HelpKeyword"))));
			this._hlpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this._hlpProvider.SetHelpString(this, ((string)(resources.GetObject("$this.HelpString"))));
			this.Name = "ObfuscatorForm";
			this._hlpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.Controls.SetChildIndex(this.barDockControlTop, 0);
			this.Controls.SetChildIndex(this.barDockControlBottom, 0);
			this.Controls.SetChildIndex(this.barDockControlRight, 0);
			this.Controls.SetChildIndex(this.barDockControlLeft, 0);
			this.Controls.SetChildIndex(this.standaloneBarDockControl1, 0);
			this.Controls.SetChildIndex(this._picMain, 0);
			this.Controls.SetChildIndex(this._btnSave, 0);
			((System.ComponentModel.ISupportInitialize)(this._picMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._mgrBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The mouse handler and `PointToImagePixel` rely on this box's size and image.
		/// </summary>
		public System.Windows.Forms.PictureBox _picMain;
		private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
		private DevExpress.XtraBars.BarManager _mgrBar;
		private DevExpress.XtraBars.Bar _barObfuscation;
		private DevExpress.XtraBars.BarStaticItem _barLblMaskSize;
		/// <summary>
		/// Holds the mask radius; its editor limits it to 10–100.
		/// </summary>
		private DevExpress.XtraBars.BarEditItem _barSpinMaskSize;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraEditors.SimpleButton _btnSave;
		private DevExpress.XtraBars.BarButtonItem _barBtnPixelate;
		private DevExpress.XtraBars.BarButtonItem _barBtnMarker;
		private DevExpress.XtraBars.BarEditItem _barEditMarkerColor;
		private DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit repositoryItemColorPickEdit2;
		private DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit repositoryItemColorPickEdit1;

				#endregion

        #region CheckIntersection

        /// <param name="ob"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="catchradius"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private static bool CheckIntersection(Obfuscation ob, int x, int y, float catchradius)
		{
			switch(ob.GeometryType)
			{
				case GeometryType.Rectangle:
				case GeometryType.Ellipse:
					float fX = ob.CenterX - x;
					float fY = ob.CenterY - y;

					double dDeltaCenter = 2 * Math.Sqrt((fX * fX) + (fY * fY));
					
					if(dDeltaCenter < catchradius || (dDeltaCenter < ob.RadiusX || dDeltaCenter < ob.RadiusY))
					{
						return true;
					} //If

					break;
			} //Switch

			return false;
		} //CheckIntersection

        #endregion
    } //Class ObfuscatorForm
    #endregion
} //Namespace AlvoZo.Exporter.Obfuscator
