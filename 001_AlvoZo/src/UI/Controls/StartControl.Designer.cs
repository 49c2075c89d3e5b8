using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace AlvoZo.UI.Controls
{
    public class StartControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.TileControl _ctrlTiles;
        private DevExpress.XtraEditors.TileGroup _tilegrpModels;
        private DevExpress.XtraEditors.TileGroup _tilegrpProject;
        private DevExpress.Utils.ToolTipController _ctrlToolTips;

        /// <summary>
        /// Determines whether this instance is updating.
        /// </summary>
        public bool IsUpdating { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="StartControl"/> class.
        /// </summary>
        public StartControl()
        {
            this.InitializeComponent();
        }

        #region Protected

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.HandleCreated" /> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            if (global::Shared.UI.Extension.IsDesignMode(this))
                return;

            var settings = XML.Applications.AlvoZoSettings.GetInstance();
            settings.MruListModified += OnMruListModified;

            this.UpdateTiles();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control" /> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Private

        /// <summary>
        /// Updates the MRU content.
        /// </summary>
        private void UpdateTiles()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(UpdateTiles));
                return;
            }

            try
            {
                var settings = XML.Applications.AlvoZoSettings.GetInstance();

                _ctrlTiles.BeginUpdate();
                this.IsUpdating = true;
                try
                {
                    _tilegrpModels.Items.Clear();
                    foreach (var name in settings.NamedModelMruList)
                    {
                        _tilegrpModels.Items.Add(new DevExpress.XtraEditors.TileItem()
                        {
                            ItemSize = DevExpress.XtraEditors.TileItemSize.Large,
                            Text = name.value1,
                            Image = global::AlvoZo.Properties.Resources.imgLayers64,
                            ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter,
                            Text2 = name.value2,
                            Text2Alignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomLeft
                        });
                    }

                    _tilegrpProject.Items.Clear();
                    foreach (var name in settings.NamedProjectMruList)
                    {
                        _tilegrpProject.Items.Add(new DevExpress.XtraEditors.TileItem()
                        {
                            ItemSize = DevExpress.XtraEditors.TileItemSize.Large,
                            Text = name.value1,
                            Image = global::AlvoZo.Properties.Resources.imgProject64,
                            ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter,
                            Text2 = name.value2,
                            Text2Alignment = DevExpress.XtraEditors.TileItemContentAlignment.BottomLeft
                        });
                    }
                }
                catch(Exception)
                {
                    if (Debugger.IsAttached)
                        Debugger.Break();
                }

                this.IsUpdating = false;
                _ctrlTiles.EndUpdate();
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex);
            }
        }

        /// <summary>
        /// Called when the <see cref="XtraUserControl.Visible" /> property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnControlVisibleChanged(object sender, EventArgs e)
        {
            _ctrlToolTips.HideHint();
        }

        /// <summary>
        /// Called when the mouse is moved over the <see cref="_ctrlTiles" /> control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
        private void OnTileControlMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                var info = _ctrlTiles.CalcHitInfo(_ctrlTiles.PointToClient(Control.MousePosition));
                if (info.InItem)
                {
                    Cursor.Current = Cursors.Hand;
                    _ctrlToolTips.ShowHint(info.ItemInfo.Item.Text2, info.ItemInfo.Item.Text);
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                    _ctrlToolTips.HideHint();
                }
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Called when <see cref="_ctrlTiles"/> content gets clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraEditors.TileItemEventArgs"/> instance containing the event data.</param>
        private void OnTileItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            try
            {
                var form = (Forms.AlvoZoForm)this.ParentForm;
                if(e.Item.Group.Equals(_tilegrpModels))
                    form.LoadModelAsync(e.Item.Text2, global::Shared.Geo.Common.GeoVector3.Empty, global::Shared.Geo.Common.GeoVector3.Empty, -1, false);
                else
                    form.LoadProject(e.Item.Text2);
            }
            catch (Exception ex)
            {
                log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, ex);
            }            
        }

        /// <summary>
        /// Called when MRU list got modified.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnMruListModified(object sender, EventArgs e)
        {
            this.UpdateTiles();
        }

        /// <summary>
        /// Called when right mouse button gets clicked on <see cref="_ctrlTiles"/>.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.XtraEditors.TileItemEventArgs"/> instance containing the event data.</param>
        private void OnTileRightItemClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            if (global::Shared.UI.Forms.TemplateMessageBox.ShowDialog(this,
                                                       AlvoZo.Properties.Resources.strDeleteObjectTitle,
                                                       AlvoZo.Properties.Resources.strDeleteObjectQuestion,
                                                       System.Drawing.SystemIcons.Question,
                                                       MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                var settings = XML.Applications.AlvoZoSettings.GetInstance();
                var name = e.Item.Text;
                var path = e.Item.Text2;
                if (e.Item.Group.Equals(_tilegrpModels))
                    settings.NamedModelMruList.Remove(new global::AlvoZo.Shared.Classes.Pair<string, string>(name, path));
                else
                    settings.NamedProjectMruList.Remove(new global::AlvoZo.Shared.Classes.Pair<string, string>(name, path));

                this.OnMruListModified(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartControl));
            this._ctrlTiles = new DevExpress.XtraEditors.TileControl();
            this._tilegrpModels = new DevExpress.XtraEditors.TileGroup();
            this._tilegrpProject = new DevExpress.XtraEditors.TileGroup();
            this._ctrlToolTips = new DevExpress.Utils.ToolTipController(this.components);
            this.SuspendLayout();
            // 
            // _ctrlTiles
            // 
            this._ctrlTiles.AllowDrag = false;
            this._ctrlTiles.AllowDragTilesBetweenGroups = false;
            this._ctrlTiles.AllowItemHover = true;
            this._ctrlTiles.AppearanceItem.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("_ctrlTiles.AppearanceItem.Hovered.Font")));
            this._ctrlTiles.AppearanceItem.Hovered.Options.UseFont = true;
            this._ctrlTiles.AppearanceItem.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("_ctrlTiles.AppearanceItem.Pressed.Font")));
            this._ctrlTiles.AppearanceItem.Pressed.Options.UseFont = true;
            this._ctrlTiles.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this._ctrlTiles, "_ctrlTiles");
            this._ctrlTiles.DragSize = new System.Drawing.Size(0, 0);
            this._ctrlTiles.Groups.Add(this._tilegrpModels);
            this._ctrlTiles.Groups.Add(this._tilegrpProject);
            this._ctrlTiles.ItemContentAnimation = DevExpress.XtraEditors.TileItemContentAnimationType.ScrollDown;
            this._ctrlTiles.ItemSize = 160;
            this._ctrlTiles.MaxId = 4;
            this._ctrlTiles.Name = "_ctrlTiles";
            this._ctrlTiles.RowCount = 8;
            this._ctrlTiles.ShowGroupText = true;
            this._ctrlTiles.ItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.OnTileItemClick);
            this._ctrlTiles.RightItemClick += new DevExpress.XtraEditors.TileItemClickEventHandler(this.OnTileRightItemClick);
            this._ctrlTiles.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnTileControlMouseMove);
            // 
            // _tilegrpModels
            // 
            this._tilegrpModels.Name = "_tilegrpModels";
            this._tilegrpModels.Text = "Recent models";
            // 
            // _tilegrpProject
            // 
            this._tilegrpProject.Name = "_tilegrpProject";
            this._tilegrpProject.Text = "Recent projects";
            // 
            // StartControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._ctrlTiles);
            this.Name = "StartControl";
            this.VisibleChanged += new System.EventHandler(this.OnControlVisibleChanged);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
