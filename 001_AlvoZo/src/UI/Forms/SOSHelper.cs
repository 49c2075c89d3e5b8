/*
 * A small always-on-top tool window that walks through one record taken from the vector data form:
 * it places a template object, starts a measurement, and saves named screenshots of the 3D view.
 * load() reads the selected record into the ID text box and the housing combo box. The place and
 * measure buttons raise a one-shot flag, and the creation events handled in the constructor use
 * that flag to caption the new object or measurement with the ID. The photo buttons then show or
 * hide objects and measurements by that caption before each screenshot. Red button colours mark
 * the four steps; each step's handler clears its own colour.
 */
using DevExpress.XtraEditors;
using AlvoZo.NET;
using AlvoZo.UI.Tools.Measurement;
using AlvoZo.UI.Tools.Objects;
using static AlvoZo.UI.Tools.TemplateToolControl;
using AlvoZo.UI.Tools.VectorData;
using AlvoZo.XML.Applications;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace AlvoZo.UI.Forms
{
    public class SOSHelper : Form
    {
        /// <summary>
        /// Sibling tool forms passed in by the caller. This form calls into them and subscribes to
        /// their creation events, but never creates or closes them.
        /// </summary>
        VectorDataForm formVector = null;
        ObjectsForm formObjects = null;
        MeasurementForm formMeasurement = null;

        AlvoZoForm alvoZoForm = null;

        private AlvoZoSettings settings = null;

        /// <summary>
        /// One-shot flags. Each is set just before an object or measurement is created from this
        /// form and cleared by the matching event handler, so only that next creation gets the ID
        /// as its caption.
        /// </summary>
        bool _objectCreated = false;
        bool _messCreated = false;
        /// <summary>
        /// Category given to newly created items. load() sets it to the ONKZ value, and
        /// btnPlaceKVZ_Click overwrites it with the first dash part of the ID.
        /// </summary>
        string kategory;
        public bool isClosed = false;
        /// <summary>
        /// Screen position for every screenshot dialog; it takes effect because each dialog is
        /// opened with StartPosition.Manual.
        /// </summary>
        Point scPos = new Point(600, 200);

        private string onkz;
        private string asb;
        private string kvz;
        private string gehaeuse;

        /// <summary>
        /// Creates a new SOS Helper
        /// </summary>
        /// <param name="alvoZoForm">parent PA form</param>
        /// <param name="formVector">vector form</param>
        /// <param name="formObjects">objects form</param>
        /// <param name="formMeasurement">measurement form</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SOSHelper(AlvoZoForm alvoZoForm, VectorDataForm formVector, ObjectsForm formObjects, MeasurementForm formMeasurement)
        {
            this.formVector = formVector;
            this.formObjects = formObjects;
            this.formMeasurement = formMeasurement;

            this.alvoZoForm = alvoZoForm;
            this.settings = AlvoZoSettings.GetInstance();

            InitializeComponent();

            // Objects created from any source raise this event, but the handler returns at once
            // unless _objectCreated is set. The finally block clears the flag even if captioning
            // throws, so a later unrelated object is never renamed.
            this.formObjects.ObjectCreated += (ObjectSettings.ObjectWrapper objWrapper, int iIndex, string strCategory) =>
            {
                if (!_objectCreated) return;

                try
                {
                    AlvoZoNET.SetObjectCaption(iIndex, strCategory, tbKVZId.Text);

                    objWrapper.Caption = tbKVZId.Text;
                    if (kategory != null)
                    {
                        objWrapper.Category = kategory;
                    }
                    formObjects.UpdateUi();
                }
                finally
                {
                    _objectCreated = false;
                }
            };

            // Works like the object handler but is gated by _messCreated. It does not call
            // UpdateUi afterwards.
            formMeasurement.MeasurementCreated += (MeasurementSettings.MeasurementWrapper measurementWrapper, int iIndex, string strCategory) =>
            {
                if (!_messCreated) return;

                try
                {
                    AlvoZoNET.SetMeasurementCaption(iIndex, strCategory, tbKVZId.Text);
                    measurementWrapper.Caption = tbKVZId.Text;
                    if (kategory != null)
                    {
                        measurementWrapper.Category = kategory;
                    }
                }
                finally
                {
                    _messCreated = false;
                }
            };
        }
        #region Photo-Functions
        /// <summary>
        /// Procecc received keyboard commands
        /// </summary>
        /// <param name="msg">received message</param>
        /// <param name="keyData">received key</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ProcessCmdKey(ref Message msg, Keys keyData)
        {
        }

        /// <summary>
        /// Create PICT_BASE_HOR - Photo
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button1_Click(object sender, EventArgs e)
        {
            // Takes two screenshots in a row. The first, "_PICT_BASE_HOR", is taken with every
            // object and measurement hidden. The second, "_PICT_DETAIL_HOR", shows only the items
            // captioned with the ID. At the end only the matching objects stay visible.
            if (!check()) return;
            button1.BackColor = System.Drawing.Color.Empty;
            hideAll();
            // The new name keeps the folder and extension of the last screenshot and replaces the
            // file name. For example, with a last file of "D:\shots\x.png" and ID "123A-45-0815",
            // the name becomes "D:\shots\123A-45-0815_PICT_BASE_HOR.png".
            string path = Path.GetDirectoryName(settings.LastScreenshotFilename);
            string ext = Path.GetExtension(settings.LastScreenshotFilename);
            settings.LastScreenshotFilename = path + "\\" + tbKVZId.Text + "_PICT_BASE_HOR" + ext;
            AlvoZoNET.RequestRender();
            AlvoZo.Exporter.Screenshot.ScreenshotForm frm = new Exporter.Screenshot.ScreenshotForm(new Size());
            frm.Location = scPos;
            frm.StartPosition = FormStartPosition.Manual;
            frm.ShowDialog();
             
            // The screenshot dialog is modal, so this line runs only after it closes and shows
            // whatever name the setting holds at that point.
            textBox2.Text = settings.LastScreenshotFilename;

            setObjectAndMeasurementVisible(tbKVZId.Text, true);

            // The folder and extension are read again from the setting, so any change made in the
            // first dialog carries over into the second name.
            path = Path.GetDirectoryName(settings.LastScreenshotFilename);
            ext = Path.GetExtension(settings.LastScreenshotFilename);
            settings.LastScreenshotFilename = path + "\\" + tbKVZId.Text + "_PICT_DETAIL_HOR" + ext;
            AlvoZoNET.RequestRender();
            frm = new Exporter.Screenshot.ScreenshotForm(new Size());
            frm.Location = scPos;
            frm.StartPosition = FormStartPosition.Manual;
            frm.ShowDialog();
            textBox2.Text = settings.LastScreenshotFilename;

            setObjectAndMeasurementVisible(tbKVZId.Text, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void hideAll()
        {
            // A fresh settings instance is created only to read the category name that the native
            // calls expect. The count is re-read on every loop pass, and visibility is passed as
            // the integer 0 or 1.
            string measurementCategory = new MeasurementSettings().MeasurementCategoryProperties.Name;
            for (int iIndex = 0; iIndex < AlvoZoNET.GetMeasurementCount(measurementCategory); iIndex++)
            {
                AlvoZoNET.SetMeasurementVisible(iIndex, measurementCategory, 0);
            }
            string objectCategory = new ObjectSettings().ObjectCategoryProperties.Name;
            for (int iIndex = 0; iIndex < AlvoZoNET.GetObjectCount(objectCategory); iIndex++)
            {
                AlvoZoNET.SetObjectVisible(iIndex, objectCategory, 0);
            }

            AlvoZoNET.RequestRender();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setObjectAndMeasurementVisible(string caption, bool showMeasurement)
        {
            // Measurements are shown only when their caption equals the given caption and
            // showMeasurement is true. Objects are shown whenever the caption matches, whatever
            // the flag. Every item that does not match is hidden.
            string measurementCategory = new MeasurementSettings().MeasurementCategoryProperties.Name;
            for (int iIndex = 0; iIndex < AlvoZoNET.GetMeasurementCount(measurementCategory); iIndex++)
            {
                // The native call writes the caption into this buffer, with 512 characters
                // reserved per item.
                StringBuilder strCaption = new StringBuilder(512);
                AlvoZoNET.GetMeasurementCaption(iIndex, measurementCategory, strCaption);
                String captionMeasurement = strCaption.ToString();
                // string.Equals here is an ordinal, case-sensitive comparison, so "123a-45-0815"
                // does not match "123A-45-0815".
                if (caption.Equals(captionMeasurement) && showMeasurement)
                {
                    AlvoZoNET.SetMeasurementVisible(iIndex, measurementCategory, 1);
                }
                else
                {
                    AlvoZoNET.SetMeasurementVisible(iIndex, measurementCategory, 0);
                }
            }
            string objectCategory = new ObjectSettings().ObjectCategoryProperties.Name;
            for (int iIndex = 0; iIndex < AlvoZoNET.GetObjectCount(objectCategory); iIndex++)
            {
                StringBuilder strCaption = new StringBuilder(512);
                AlvoZoNET.GetObjectCaption(iIndex, objectCategory, strCaption);
                String captionObject = strCaption.ToString();
                if (caption.Equals(captionObject))
                {
                    AlvoZoNET.SetObjectVisible(iIndex, objectCategory, 1);
                }
                else
                {
                    AlvoZoNET.SetObjectVisible(iIndex, objectCategory, 0);
                }
            }

            AlvoZoNET.RequestRender();
        }

        /// <summary>
        /// Create PICT_DETAIL_HOR - Photo
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button2_Click(object sender, EventArgs e)
        {
            if (!check()) return;
            button2.BackColor = System.Drawing.Color.Empty;
            // Unlike button1, this handler does not hide everything first. It shows only the
            // matching objects, and the RequestRender at the end of that call refreshes the view
            // before the dialog opens.
            setObjectAndMeasurementVisible(tbKVZId.Text, false);
            string path = Path.GetDirectoryName(settings.LastScreenshotFilename);
            string ext = Path.GetExtension(settings.LastScreenshotFilename);
            settings.LastScreenshotFilename = path + "\\" + tbKVZId.Text + "_PICT_DETAIL_VER" + ext;
            AlvoZo.Exporter.Screenshot.ScreenshotForm frm = new Exporter.Screenshot.ScreenshotForm(new Size());
            frm.Location = scPos;
            frm.StartPosition = FormStartPosition.Manual;
            frm.ShowDialog();
            textBox2.Text = settings.LastScreenshotFilename;
        }

        /// <summary>
        /// Create PICT_OA - Photo
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button3_Click(object sender, EventArgs e)
        {
            if (!check()) return;
            button3.BackColor = System.Drawing.Color.Empty;
            // Same visibility state as button2: matching objects are visible and all measurements
            // are hidden.
            setObjectAndMeasurementVisible(tbKVZId.Text, false);
            string path = Path.GetDirectoryName(settings.LastScreenshotFilename);
            string ext = Path.GetExtension(settings.LastScreenshotFilename);
            settings.LastScreenshotFilename = path + "\\" + tbKVZId.Text + "_PICT_OA" + ext;
            AlvoZo.Exporter.Screenshot.ScreenshotForm frm = new Exporter.Screenshot.ScreenshotForm(new Size());
            frm.Location = scPos;
            frm.StartPosition = FormStartPosition.Manual;
            frm.ShowDialog();
            textBox2.Text = settings.LastScreenshotFilename;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool check()
        {
            // Every photo button requires a non-blank ID and a loaded model (a native result above
            // zero); otherwise the click does nothing.
            return (!string.IsNullOrWhiteSpace(tbKVZId.Text) && AlvoZoNET.IsModelLoaded() > 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormLoad(object sender, EventArgs e)
        {
            load();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void load()
        {
            // All four step buttons are reset to red each time load() runs, not only on the first
            // form load.
            textBox2.Text = settings.LastScreenshotFilename;
            button1.BackColor = System.Drawing.Color.Red;
            button2.BackColor = System.Drawing.Color.Red;
            button3.BackColor = System.Drawing.Color.Red;
            button4.BackColor = System.Drawing.Color.Red;

            if (formVector != null)
            {
                var values = formVector.GetSelectedDataValues();
                // The fields are read only when all three keys are present. If any key is missing,
                // the ID box, the combo box and the fields keep their previous values.
                if (values != null && values.ContainsKey("ONKZ") && values.ContainsKey("GEHAEUSE") && values.ContainsKey("KVZ_ID"))
                {
                    onkz = (values["ONKZ"])?.ToString() ?? "";
                    gehaeuse = (values["GEHAEUSE"])?.ToString() ?? "";
                    // A housing value that names an image file is cut at its first dot, for
                    // example "(HK Gs) ROSE.jpg" becomes "(HK Gs) ROSE", so it can match a combo
                    // box item.
                    if (gehaeuse.Contains(".jpg")){
                        gehaeuse = gehaeuse.Split('.')[0];
                    }
                    kategory = (values["ONKZ"])?.ToString() ?? "";
                    tbKVZId.Text = (values["KVZ_ID"])?.ToString() ?? "";
                    // The ID is split on '-' and parts [1] and [2] are taken; kvz and asb are only
                    // set when the ID has at least three dash-separated parts.
                    // Leading 'A' and trailing 'a' to 'e' are stripped from the third part, each
                    // letter only where it sits at the very end after the previous trims; for
                    // example "123A-45-A0815b" gives kvz "0815" and asb "45".
                    string[] idParts = tbKVZId.Text.Split('-');
                    if (idParts.Length > 2)
                    {
                    kvz = idParts[2]
          .TrimStart('A')
          .TrimEnd('a')
          .TrimEnd('b')
          .TrimEnd('c')
          .TrimEnd('d')
          .TrimEnd('e');
                    asb = idParts[1];
                    }
                    // FindStringExact matches the whole item text and returns -1 when nothing
                    // matches, which clears the selection.
                    int index = cbKVZ.FindStringExact(gehaeuse ?? "");
                    cbKVZ.SelectedIndex = index;
                }
            }
        }
        #endregion

        #region MeasureDraftFunctions

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnPlaceKVZ_Click(object sender, EventArgs e)
        {
            // Nothing selected gives null, and an unlisted text matches no branch. In both cases
            // Project.ObjectType keeps whatever value it already held.
            string selectedObject = (string)cbKVZ.SelectedItem;

            // 600 HK
            if (selectedObject == "(HK Gs) ROSE redo")
                selectedObject = "(HK Gs) ROSE";

            // 240 HK
            if (selectedObject == "(HK Gs) ROSE stack" && rbRechts.Checked) Project.ObjectType = TemplateSettings.ObjectType.HK240_RIGHT;
            else if (selectedObject == "(HK Gs) ROSE stack" && rbLinks.Checked) Project.ObjectType = TemplateSettings.ObjectType.HK240_LEFT;

            // 90 HK
            if (selectedObject == "(HK Gs) BRANCO" && rbRechts.Checked) Project.ObjectType = TemplateSettings.ObjectType.HK90_RIGHT;
            else if (selectedObject == "(HK Gs) BRANCO" && rbLinks.Checked) Project.ObjectType = TemplateSettings.ObjectType.HK90_LEFT;

            // 360 HK
            if (selectedObject == "(HK Gs) ROSE" && rbRechts.Checked) Project.ObjectType = TemplateSettings.ObjectType.HK360_RIGHT;
            else if (selectedObject == "(HK Gs) ROSE" && rbLinks.Checked) Project.ObjectType = TemplateSettings.ObjectType.HK360_LEFT;

            // 972 a/b HK
            if (selectedObject == "(HK Gs) ROCK" && rbRechts.Checked) Project.ObjectType = TemplateSettings.ObjectType.HK972_RIGHT;
            else if (selectedObject == "(HK Gs) ROCK" && rbLinks.Checked) Project.ObjectType = TemplateSettings.ObjectType.HK972_LEFT;

            // 972 a/e HK
            if (selectedObject == "(HK Gs) ROCK short" && rbRechts.Checked) Project.ObjectType = TemplateSettings.ObjectType.HK972_SHORT_RIGHT;
            else if (selectedObject == "(HK Gs) ROCK short" && rbLinks.Checked) Project.ObjectType = TemplateSettings.ObjectType.HK972_SHORT_LEFT;

            if (!string.IsNullOrEmpty(tbKVZId.Text))
            {
                // Only the text before the first dash is kept, for example "123A" from
                // "123A-45-0815". This replaces the ONKZ category set by load().
                kategory = tbKVZId.Text.Split('-')[0];
            }

            // The flag must be set before CreateObject so that the ObjectCreated handler, reached
            // later through that call, captions the new object.
            _objectCreated = true;

            // The "Linie" radio button chooses line insertion; "Position" chooses insertion at a
            // position.
            formObjects.CreateObject(Project.ObjectType, _rbPlaceLine.Checked ? AlvoZoProject.ObjectInsertMode.BY_uLINE : AlvoZoProject.ObjectInsertMode.ON_POSITION);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnAddMeasurement(object sender, EventArgs e)
        {
            // The flag is raised before the measurement starts so that the MeasurementCreated
            // handler captions the resulting measurement.
            _messCreated = true;
            formMeasurement.StartMeasurement(0, false);
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SOSHelper_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A public flag the owner can poll to learn that this window was closed.
            isClosed = true;
        }

        /// <summary>
        /// Copy KVZ ID to clipboard
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button4_Click(object sender, EventArgs e)
        {
            button4.BackColor = System.Drawing.Color.Empty;
            // A trailing dash is added, so "123A-45-0815" is copied as "123A-45-0815-". The step
            // is marked done even without a model loaded.
            Clipboard.SetText(tbKVZId.Text + "-");
        }

        /// <summary>
        /// Create next KVZ ID
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button5_Click(object sender, EventArgs e)
        {
            // All four step markers turn red again, since a new ID starts a new round of steps.
            button1.BackColor = System.Drawing.Color.Red;
            button2.BackColor = System.Drawing.Color.Red;
            button3.BackColor = System.Drawing.Color.Red;
            button4.BackColor = System.Drawing.Color.Red;

            if (gehaeuse == "(HK Gs) ROSE")
            {
                // FindString is a prefix match that returns the first item starting with the given
                // text. Here that is the "stack" item at index 0.
                int index1 = cbKVZ.FindString("(HK Gs) ROSE stack");
                cbKVZ.SelectedIndex = index1;
            }
            // This trim strips the suffixes 'a' to 'e', as load() does.
            kvz = tbKVZId.Text.Split('-')[2]
            .TrimStart('A')
            .TrimEnd('a')
            .TrimEnd('b')
            .TrimEnd('c')
            .TrimEnd('d')
            .TrimEnd('e');
            asb = tbKVZId.Text.Split('-')[1];
            string numberStr = kvz.TrimStart('A');

            // int.Parse accepts the leading zeros left after trimming, as in "0815" → 815, and
            // throws on any other letters that remain.
            int number = int.Parse(numberStr);

            // Numbers below 999 are raised by 500; larger ones are kept. For example,
            // "123A-45-A0815b" with onkz "123A" becomes "123A-45-1315", while a kvz of 1315 stays
            // 1315. The prefix comes from onkz set by load(), not from the current ID text.
            if (number < 999)
            {
                number += 500;
            }
            tbKVZId.Text = onkz + "-" + asb + "-" + number;
        }

        /// <summary>
        /// Confirm screenshot into documentation
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button6_Click(object sender, EventArgs e)
        {
            // Sets the same red markers as button5_Click without changing the ID.
            button1.BackColor = System.Drawing.Color.Red;
            button2.BackColor = System.Drawing.Color.Red;
            button3.BackColor = System.Drawing.Color.Red;
            button4.BackColor = System.Drawing.Color.Red;
        }

        #region Designer
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. rbRechts and _rbPlaceLine start checked, and TopMost keeps this window
        /// above the main window while the user works in the 3D view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SOSHelper));
            this.button1 = new System.Windows.Forms.Button();
            this.tbKVZId = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.cbKVZ = new System.Windows.Forms.ComboBox();
            this.btnPlaceKVZ = new System.Windows.Forms.Button();
            this.btnMeasurement = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.rbLinks = new System.Windows.Forms.RadioButton();
            this.rbRechts = new System.Windows.Forms.RadioButton();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._rbPlaceLine = new System.Windows.Forms.RadioButton();
            this._rbPlaceCamera = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 328);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(59, 56);
            this.button1.TabIndex = 0;
            this.button1.Text = "PIC Hori\r\nPic";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tbKVZId
            // 
            this.tbKVZId.Location = new System.Drawing.Point(12, 28);
            this.tbKVZId.Name = "tbKVZId";
            this.tbKVZId.Size = new System.Drawing.Size(189, 20);
            this.tbKVZId.TabIndex = 1;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(93, 328);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(59, 56);
            this.button2.TabIndex = 2;
            this.button2.Text = "PIC Detail\r\nVert";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(180, 328);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(59, 56);
            this.button3.TabIndex = 3;
            this.button3.Text = "PIC +-0";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(12, 302);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(227, 20);
            this.textBox2.TabIndex = 4;
            // 
            // cbKVZ
            // 
            this.cbKVZ.FormattingEnabled = true;
            this.cbKVZ.Items.AddRange(new object[] {
            "(HK Gs) ROSE stack",
            "(HK Gs) BRANCO",
            "(HK Gs) ROSE redo",
            "(HK Gs) ROSE",
            "(HK Gs) ROCK",
            "(HK Gs) ROCK short"});
            this.cbKVZ.Location = new System.Drawing.Point(12, 83);
            this.cbKVZ.Name = "cbKVZ";
            this.cbKVZ.Size = new System.Drawing.Size(227, 21);
            this.cbKVZ.TabIndex = 5;
            // 
            // btnPlaceKVZ
            // 
            this.btnPlaceKVZ.Location = new System.Drawing.Point(12, 175);
            this.btnPlaceKVZ.Name = "btnPlaceKVZ";
            this.btnPlaceKVZ.Size = new System.Drawing.Size(85, 58);
            this.btnPlaceKVZ.TabIndex = 6;
            this.btnPlaceKVZ.Text = "Place KVZ";
            this.btnPlaceKVZ.UseVisualStyleBackColor = true;
            this.btnPlaceKVZ.Click += new System.EventHandler(this.btnPlaceKVZ_Click);
            // 
            // btnMeasurement
            // 
            this.btnMeasurement.Location = new System.Drawing.Point(154, 175);
            this.btnMeasurement.Name = "btnMeasurement";
            this.btnMeasurement.Size = new System.Drawing.Size(85, 58);
            this.btnMeasurement.TabIndex = 7;
            this.btnMeasurement.Text = "Maßketten\r\nziehen";
            this.btnMeasurement.UseVisualStyleBackColor = true;
            this.btnMeasurement.Click += new System.EventHandler(this.btnAddMeasurement);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "KVZ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "KVZ-ID";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 283);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Letzter Screenshot:";
            // 
            // rbLinks
            // 
            this.rbLinks.AutoSize = true;
            this.rbLinks.Location = new System.Drawing.Point(12, 111);
            this.rbLinks.Name = "rbLinks";
            this.rbLinks.Size = new System.Drawing.Size(50, 17);
            this.rbLinks.TabIndex = 11;
            this.rbLinks.TabStop = true;
            this.rbLinks.Text = "Links";
            this.rbLinks.UseVisualStyleBackColor = true;
            // 
            // rbRechts
            // 
            this.rbRechts.AutoSize = true;
            this.rbRechts.Checked = true;
            this.rbRechts.Location = new System.Drawing.Point(68, 111);
            this.rbRechts.Name = "rbRechts";
            this.rbRechts.Size = new System.Drawing.Size(59, 17);
            this.rbRechts.TabIndex = 12;
            this.rbRechts.TabStop = true;
            this.rbRechts.Text = "Rechts";
            this.rbRechts.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(207, 17);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(44, 40);
            this.button4.TabIndex = 13;
            this.button4.Text = "copy";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(79, 54);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(95, 23);
            this.button5.TabIndex = 14;
            this.button5.Text = "Nächste KVZ-ID";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(154, 250);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(85, 23);
            this.button6.TabIndex = 15;
            this.button6.Text = "Bestätigen";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._rbPlaceCamera);
            this.groupBox1.Controls.Add(this._rbPlaceLine);
            this.groupBox1.Location = new System.Drawing.Point(12, 135);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(227, 34);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            // 
            // rbPlaceLine
            // 
            this._rbPlaceLine.AutoSize = true;
            this._rbPlaceLine.Checked = true;
            this._rbPlaceLine.Location = new System.Drawing.Point(7, 11);
            this._rbPlaceLine.Name = "rbPlaceLine";
            this._rbPlaceLine.Size = new System.Drawing.Size(47, 17);
            this._rbPlaceLine.TabIndex = 0;
            this._rbPlaceLine.TabStop = true;
            this._rbPlaceLine.Text = "Linie";
            this._rbPlaceLine.UseVisualStyleBackColor = true;
            // 
            // rbPlaceCamera
            // 
            this._rbPlaceCamera.AutoSize = true;
            this._rbPlaceCamera.Location = new System.Drawing.Point(61, 11);
            this._rbPlaceCamera.Name = "rbPlaceCamera";
            this._rbPlaceCamera.Size = new System.Drawing.Size(61, 17);
            this._rbPlaceCamera.TabIndex = 1;
            this._rbPlaceCamera.TabStop = true;
            this._rbPlaceCamera.Text = "Position";
            this._rbPlaceCamera.UseVisualStyleBackColor = true;
            // 
            // FormSOSHelper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(263, 391);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.rbRechts);
            this.Controls.Add(this.rbLinks);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnMeasurement);
            this.Controls.Add(this.btnPlaceKVZ);
            this.Controls.Add(this.cbKVZ);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.tbKVZId);
            this.Controls.Add(this.button1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSOSHelper";
            this.Text = "FormSOSHelper";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SOSHelper_FormClosed);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private Button button1;
        private TextBox tbKVZId;
        private Button button2;
        private Button button3;
        private TextBox textBox2;
        private ComboBox cbKVZ;
        private Button btnPlaceKVZ;
        private Button btnMeasurement;
        private Label label1;
        private Label label2;
        private Label label3;
        private RadioButton rbLinks;
        private RadioButton rbRechts;
        private Button button4;
        private Button button5;
        private Button button6;
        /// <summary>
        /// _rbPlaceCamera and _rbPlaceLine live inside groupBox1, so they form a radio group
        /// separate from rbLinks and rbRechts on the form.
        /// </summary>
        private GroupBox groupBox1;
        private RadioButton _rbPlaceCamera;
        private RadioButton _rbPlaceLine;
        #endregion
    }
}
