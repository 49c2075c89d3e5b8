namespace AlvoZo.UI.Forms
{
    public partial class AlvoZoForm : DevExpress.XtraEditors.XtraForm, global::Shared.UpdateClient.IUpdateListener
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlvoZoForm));
            this._barBtnRoadConditionTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnTerrainLevelTool
            // 
            resources.ApplyResources(this._barBtnTerrainLevelTool, "_barBtnTerrainLevelTool");
            this._barBtnTerrainLevelTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnTerrainLevelTool.CategoryGuid = new System.Guid("f89ce660-d5f7-4c3e-8bc8-8b6276baa1c3");
            this._barBtnTerrainLevelTool.Glyph = global::AlvoZo.Properties.Resources.imgTerrainLevel16;
            this._barBtnTerrainLevelTool.Id = 160;
            this._barBtnTerrainLevelTool.LargeGlyph = global::AlvoZo.Properties.Resources.imgTerrainLevel32;
            this._barBtnTerrainLevelTool.Name = "_barBtnTerrainLevelTool";
            this._barBtnTerrainLevelTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnAddressTool
            // 
            resources.ApplyResources(this._barBtnAddressTool, "_barBtnAddressTool");
            this._barBtnAddressTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnAddressTool.CategoryGuid = new System.Guid("29a0c7cd-b9a2-42b4-9a31-cc5c66009a28");
            this._barBtnAddressTool.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnAddressTool.Glyph")));
            this._barBtnAddressTool.Id = 105;
            this._barBtnAddressTool.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnAddressTool.LargeGlyph")));
            this._barBtnAddressTool.Name = "_barBtnAddressTool";
            this._barBtnAddressTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnMapTool
            // 
            resources.ApplyResources(this._barBtnMapTool, "_barBtnMapTool");
            this._barBtnMapTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnMapTool.CategoryGuid = new System.Guid("29a0c7cd-b9a2-42b4-9a31-cc5c66009a28");
            this._barBtnMapTool.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnMapTool.Glyph")));
            this._barBtnMapTool.Id = 106;
            this._barBtnMapTool.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnMapTool.LargeGlyph")));
            this._barBtnMapTool.Name = "_barBtnMapTool";
            this._barBtnMapTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnObjectPropertiesTool
            // 
            resources.ApplyResources(this._barBtnObjectPropertiesTool, "_barBtnObjectPropertiesTool");
            this._barBtnObjectPropertiesTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnObjectPropertiesTool.CategoryGuid = new System.Guid("017e4535-8e57-481c-94b5-81b94ecc6b61");
            this._barBtnObjectPropertiesTool.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnObjectPropertiesTool.Glyph")));
            this._barBtnObjectPropertiesTool.Id = 107;
            this._barBtnObjectPropertiesTool.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnObjectPropertiesTool.LargeGlyph")));
            this._barBtnObjectPropertiesTool.Name = "_barBtnObjectPropertiesTool";
            this._barBtnObjectPropertiesTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnSecondaryViewTool
            // 
            resources.ApplyResources(this._barBtnSecondaryViewTool, "_barBtnSecondaryViewTool");
            this._barBtnSecondaryViewTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnSecondaryViewTool.CategoryGuid = new System.Guid("017e4535-8e57-481c-94b5-81b94ecc6b61");
            this._barBtnSecondaryViewTool.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnSecondaryViewTool.Glyph")));
            this._barBtnSecondaryViewTool.Id = 108;
            this._barBtnSecondaryViewTool.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnSecondaryViewTool.LargeGlyph")));
            this._barBtnSecondaryViewTool.Name = "_barBtnSecondaryViewTool";
            this._barBtnSecondaryViewTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnCameraTool
            // 
            resources.ApplyResources(this._barBtnCameraTool, "_barBtnCameraTool");
            this._barBtnCameraTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnCameraTool.CategoryGuid = new System.Guid("017e4535-8e57-481c-94b5-81b94ecc6b61");
            this._barBtnCameraTool.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnCameraTool.Glyph")));
            this._barBtnCameraTool.Id = 109;
            this._barBtnCameraTool.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnCameraTool.LargeGlyph")));
            this._barBtnCameraTool.Name = "_barBtnCameraTool";
            this._barBtnCameraTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnHeightColorLegendTool
            // 
            resources.ApplyResources(this._barBtnHeightColorLegendTool, "_barBtnHeightColorLegendTool");
            this._barBtnHeightColorLegendTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnHeightColorLegendTool.CategoryGuid = new System.Guid("017e4535-8e57-481c-94b5-81b94ecc6b61");
            this._barBtnHeightColorLegendTool.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnHeightColorLegendTool.Glyph")));
            this._barBtnHeightColorLegendTool.Id = 110;
            this._barBtnHeightColorLegendTool.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnHeightColorLegendTool.LargeGlyph")));
            this._barBtnHeightColorLegendTool.Name = "_barBtnHeightColorLegendTool";
            this._barBtnHeightColorLegendTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnXrayTool
            // 
            resources.ApplyResources(this._barBtnXrayTool, "_barBtnXrayTool");
            this._barBtnXrayTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnXrayTool.CategoryGuid = new System.Guid("017e4535-8e57-481c-94b5-81b94ecc6b61");
            this._barBtnXrayTool.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnXrayTool.Glyph")));
            this._barBtnXrayTool.Id = 111;
            this._barBtnXrayTool.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnXrayTool.LargeGlyph")));
            this._barBtnXrayTool.Name = "_barBtnXrayTool";
            this._barBtnXrayTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnPointcloudTool
            // 
            resources.ApplyResources(this._barBtnPointcloudTool, "_barBtnPointcloudTool");
            this._barBtnPointcloudTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnPointcloudTool.CategoryGuid = new System.Guid("017e4535-8e57-481c-94b5-81b94ecc6b61");
            this._barBtnPointcloudTool.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnPointcloudTool.Glyph")));
            this._barBtnPointcloudTool.Id = 112;
            this._barBtnPointcloudTool.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnPointcloudTool.LargeGlyph")));
            this._barBtnPointcloudTool.Name = "_barBtnPointcloudTool";
            this._barBtnPointcloudTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnRaster
            // 
            resources.ApplyResources(this._barBtnRaster, "_barBtnRaster");
            this._barBtnRaster.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnRaster.CategoryGuid = new System.Guid("017e4535-8e57-481c-94b5-81b94ecc6b61");
            this._barBtnRaster.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnRaster.Glyph")));
            this._barBtnRaster.Id = 126;
            this._barBtnRaster.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnRaster.LargeGlyph")));
            this._barBtnRaster.Name = "_barBtnRaster";
            this._barBtnRaster.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnPanoramaTool
            // 
            resources.ApplyResources(this._barBtnPanoramaTool, "_barBtnPanoramaTool");
            this._barBtnPanoramaTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnPanoramaTool.CategoryGuid = new System.Guid("017e4535-8e57-481c-94b5-81b94ecc6b61");
            this._barBtnPanoramaTool.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnPanoramaTool.Glyph")));
            this._barBtnPanoramaTool.Id = 113;
            this._barBtnPanoramaTool.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnPanoramaTool.LargeGlyph")));
            this._barBtnPanoramaTool.Name = "_barBtnPanoramaTool";
            this._barBtnPanoramaTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnModelExplorer
            // 
            resources.ApplyResources(this._barBtnModelExplorer, "_barBtnModelExplorer");
            this._barBtnModelExplorer.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnModelExplorer.CategoryGuid = new System.Guid("017e4535-8e57-481c-94b5-81b94ecc6b61");
            this._barBtnModelExplorer.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnModelExplorer.Glyph")));
            this._barBtnModelExplorer.Id = 148;
            this._barBtnModelExplorer.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnModelExplorer.LargeGlyph")));
            this._barBtnModelExplorer.Name = "_barBtnModelExplorer";
            this._barBtnModelExplorer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnProfileTool
            // 
            resources.ApplyResources(this._barBtnProfileTool, "_barBtnProfileTool");
            this._barBtnProfileTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnProfileTool.CategoryGuid = new System.Guid("017e4535-8e57-481c-94b5-81b94ecc6b61");
            this._barBtnProfileTool.Glyph = global::AlvoZo.Properties.Resources.imgFitToSize16;
            this._barBtnProfileTool.Id = 158;
            this._barBtnProfileTool.LargeGlyph = global::AlvoZo.Properties.Resources.imgFitToSize32;
            this._barBtnProfileTool.Name = "_barBtnProfileTool";
            this._barBtnProfileTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnMeshTool
            // 
            resources.ApplyResources(this._barBtnMeshTool, "_barBtnMeshTool");
            this._barBtnMeshTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnMeshTool.CategoryGuid = new System.Guid("017e4535-8e57-481c-94b5-81b94ecc6b61");
            this._barBtnMeshTool.Glyph = global::AlvoZo.Properties.Resources.imgMesh16;
            this._barBtnMeshTool.Id = 173;
            this._barBtnMeshTool.LargeGlyph = global::AlvoZo.Properties.Resources.imgMesh32;
            this._barBtnMeshTool.Name = "_barBtnMeshTool";
            this._barBtnMeshTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnPanoramaExtractorTool
            // 
            resources.ApplyResources(this._barBtnPanoramaExtractorTool, "_barBtnPanoramaExtractorTool");
            this._barBtnPanoramaExtractorTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnPanoramaExtractorTool.CategoryGuid = new System.Guid("017e4535-8e57-481c-94b5-81b94ecc6b61");
            this._barBtnPanoramaExtractorTool.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnPanoramaExtractorTool.Glyph")));
            this._barBtnPanoramaExtractorTool.Id = 129;
            this._barBtnPanoramaExtractorTool.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnPanoramaExtractorTool.LargeGlyph")));
            this._barBtnPanoramaExtractorTool.Name = "_barBtnPanoramaExtractorTool";
            this._barBtnPanoramaExtractorTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnPanoramaCorrectionTool
            // 
            resources.ApplyResources(this._barBtnPanoramaCorrectionTool, "_barBtnPanoramaCorrectionTool");
            this._barBtnPanoramaCorrectionTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnPanoramaCorrectionTool.CategoryGuid = new System.Guid("017e4535-8e57-481c-94b5-81b94ecc6b61");
            this._barBtnPanoramaCorrectionTool.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnPanoramaCorrectionTool.Glyph")));
            this._barBtnPanoramaCorrectionTool.Id = 117;
            this._barBtnPanoramaCorrectionTool.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnPanoramaCorrectionTool.LargeGlyph")));
            this._barBtnPanoramaCorrectionTool.Name = "_barBtnPanoramaCorrectionTool";
            this._barBtnPanoramaCorrectionTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barBtnSingleImagesTool
            // 
            resources.ApplyResources(this._barBtnSingleImagesTool, "_barBtnSingleImagesTool");
            this._barBtnSingleImagesTool.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this._barBtnSingleImagesTool.CategoryGuid = new System.Guid("017e4535-8e57-481c-94b5-81b94ecc6b61");
            this._barBtnSingleImagesTool.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnSingleImagesTool.Glyph")));
            this._barBtnSingleImagesTool.Id = 119;
            this._barBtnSingleImagesTool.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnSingleImagesTool.LargeGlyph")));
            this._barBtnSingleImagesTool.Name = "_barBtnSingleImagesTool";
            this._barBtnSingleImagesTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDockToolBtnClick);
            // 
            // _barMainMenu
            // 
            this._barMainMenu.BarName = "barMainMenu";
            this._barMainMenu.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this._barMainMenu.DockCol = 0;
            this._barMainMenu.DockRow = 0;
            this._barMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this._barMainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barMenuFile),
            new DevExpress.XtraBars.LinkPersistInfo(this._barMenuDisplay),
            new DevExpress.XtraBars.LinkPersistInfo(this._barMenuCamera),
            new DevExpress.XtraBars.LinkPersistInfo(this._barMenuTools),
            new DevExpress.XtraBars.LinkPersistInfo(this._barMenuSettings),
            new DevExpress.XtraBars.LinkPersistInfo(this._barMenuHelp)});
            this._barMainMenu.OptionsBar.AllowQuickCustomization = false;
            this._barMainMenu.OptionsBar.DisableClose = true;
            this._barMainMenu.OptionsBar.DisableCustomization = true;
            this._barMainMenu.OptionsBar.DrawDragBorder = false;
            this._barMainMenu.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this._barMainMenu, "_barMainMenu");
            // 
            // _barMenuFile
            // 
            resources.ApplyResources(this._barMenuFile, "_barMenuFile");
            this._barMenuFile.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barMenuFile.Id = 0;
            this._barMenuFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnLoadModel),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnModelProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnCloseModel),
            new DevExpress.XtraBars.LinkPersistInfo(this._barMenuRecentModels),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnLoadProject, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnSaveProject),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnImportProject),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnProjectProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnCloseProject),
            new DevExpress.XtraBars.LinkPersistInfo(this._barMenuRecentProjects),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnNewSolution, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnSolutionOverview),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnCloseSolution),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPrint, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barMenuExport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPreprocessCloud, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnExit, true)});
            ((DevExpress.XtraBars.BarCustomContainerItem)(this._barMenuFile)).MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("resource.FontSizeDelta")));
            ((DevExpress.XtraBars.BarCustomContainerItem)(this._barMenuFile)).MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("resource.FontStyleDelta")));
            ((DevExpress.XtraBars.BarCustomContainerItem)(this._barMenuFile)).MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("resource.GradientMode")));
            ((DevExpress.XtraBars.BarCustomContainerItem)(this._barMenuFile)).MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            this._barMenuFile.Name = "_barMenuFile";
            this._barMenuFile.Popup += new System.EventHandler(this.OnFileMenuPopup);
            // 
            // _barBtnLoadModel
            // 
            resources.ApplyResources(this._barBtnLoadModel, "_barBtnLoadModel");
            this._barBtnLoadModel.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barBtnLoadModel.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnLoadModel.Glyph")));
            this._barBtnLoadModel.Id = 73;
            this._barBtnLoadModel.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnLoadModel.LargeGlyph")));
            this._barBtnLoadModel.Name = "_barBtnLoadModel";
            this._barBtnLoadModel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnLoadModelBtnClick);
            // 
            // _barBtnModelProperties
            // 
            resources.ApplyResources(this._barBtnModelProperties, "_barBtnModelProperties");
            this._barBtnModelProperties.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barBtnModelProperties.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnModelProperties.Glyph")));
            this._barBtnModelProperties.Id = 74;
            this._barBtnModelProperties.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnModelProperties.LargeGlyph")));
            this._barBtnModelProperties.Name = "_barBtnModelProperties";
            this._barBtnModelProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnModelPropertiesBtnClick);
            // 
            // _barBtnCloseModel
            // 
            resources.ApplyResources(this._barBtnCloseModel, "_barBtnCloseModel");
            this._barBtnCloseModel.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barBtnCloseModel.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnCloseModel.Glyph")));
            this._barBtnCloseModel.Id = 75;
            this._barBtnCloseModel.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnCloseModel.LargeGlyph")));
            this._barBtnCloseModel.Name = "_barBtnCloseModel";
            this._barBtnCloseModel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCloseModelBtnClick);
            // 
            // _barMenuRecentModels
            // 
            resources.ApplyResources(this._barMenuRecentModels, "_barMenuRecentModels");
            this._barMenuRecentModels.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barMenuRecentModels.Id = 76;
            this._barMenuRecentModels.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblNoModel)});
            ((DevExpress.XtraBars.BarCustomContainerItem)(this._barMenuRecentModels)).MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("resource.FontSizeDelta1")));
            ((DevExpress.XtraBars.BarCustomContainerItem)(this._barMenuRecentModels)).MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("resource.FontStyleDelta1")));
            ((DevExpress.XtraBars.BarCustomContainerItem)(this._barMenuRecentModels)).MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("resource.GradientMode1")));
            ((DevExpress.XtraBars.BarCustomContainerItem)(this._barMenuRecentModels)).MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            this._barMenuRecentModels.Name = "_barMenuRecentModels";
            this._barMenuRecentModels.Popup += new System.EventHandler(this.OnRecentModelsMenuPopup);
            // 
            // _barLblNoModel
            // 
            resources.ApplyResources(this._barLblNoModel, "_barLblNoModel");
            this._barLblNoModel.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barLblNoModel.Id = 115;
            this._barLblNoModel.Name = "_barLblNoModel";
            this._barLblNoModel.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barBtnLoadProject
            // 
            resources.ApplyResources(this._barBtnLoadProject, "_barBtnLoadProject");
            this._barBtnLoadProject.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barBtnLoadProject.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnLoadProject.Glyph")));
            this._barBtnLoadProject.Id = 77;
            this._barBtnLoadProject.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnLoadProject.LargeGlyph")));
            this._barBtnLoadProject.Name = "_barBtnLoadProject";
            this._barBtnLoadProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnLoadProjectBtnClick);
            // 
            // _barBtnSaveProject
            // 
            resources.ApplyResources(this._barBtnSaveProject, "_barBtnSaveProject");
            this._barBtnSaveProject.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barBtnSaveProject.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnSaveProject.Glyph")));
            this._barBtnSaveProject.Id = 78;
            this._barBtnSaveProject.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnSaveProject.LargeGlyph")));
            this._barBtnSaveProject.Name = "_barBtnSaveProject";
            this._barBtnSaveProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSaveProjectBtnClick);
            // 
            // _barBtnImportProject
            // 
            resources.ApplyResources(this._barBtnImportProject, "_barBtnImportProject");
            this._barBtnImportProject.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barBtnImportProject.Glyph = global::AlvoZo.Properties.Resources.imgImport2_16;
            this._barBtnImportProject.Id = 154;
            this._barBtnImportProject.LargeGlyph = global::AlvoZo.Properties.Resources.imgImport2_32;
            this._barBtnImportProject.Name = "_barBtnImportProject";
            this._barBtnImportProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnImportProjectBtnClick);
            // 
            // _barBtnProjectProperties
            // 
            resources.ApplyResources(this._barBtnProjectProperties, "_barBtnProjectProperties");
            this._barBtnProjectProperties.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barBtnProjectProperties.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnProjectProperties.Glyph")));
            this._barBtnProjectProperties.Id = 79;
            this._barBtnProjectProperties.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnProjectProperties.LargeGlyph")));
            this._barBtnProjectProperties.Name = "_barBtnProjectProperties";
            this._barBtnProjectProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnProjectPropertiesBtnClick);
            // 
            // _barBtnCloseProject
            // 
            resources.ApplyResources(this._barBtnCloseProject, "_barBtnCloseProject");
            this._barBtnCloseProject.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barBtnCloseProject.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnCloseProject.Glyph")));
            this._barBtnCloseProject.Id = 80;
            this._barBtnCloseProject.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnCloseProject.LargeGlyph")));
            this._barBtnCloseProject.Name = "_barBtnCloseProject";
            this._barBtnCloseProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCloseProjectBtnClick);
            // 
            // _barMenuRecentProjects
            // 
            resources.ApplyResources(this._barMenuRecentProjects, "_barMenuRecentProjects");
            this._barMenuRecentProjects.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barMenuRecentProjects.Id = 81;
            this._barMenuRecentProjects.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barLblNoProject)});
            ((DevExpress.XtraBars.BarCustomContainerItem)(this._barMenuRecentProjects)).MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("resource.FontSizeDelta2")));
            ((DevExpress.XtraBars.BarCustomContainerItem)(this._barMenuRecentProjects)).MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("resource.FontStyleDelta2")));
            ((DevExpress.XtraBars.BarCustomContainerItem)(this._barMenuRecentProjects)).MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("resource.GradientMode2")));
            ((DevExpress.XtraBars.BarCustomContainerItem)(this._barMenuRecentProjects)).MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image2")));
            this._barMenuRecentProjects.Name = "_barMenuRecentProjects";
            this._barMenuRecentProjects.Popup += new System.EventHandler(this.OnRecentProjectsMenuPopup);
            // 
            // _barLblNoProject
            // 
            resources.ApplyResources(this._barLblNoProject, "_barLblNoProject");
            this._barLblNoProject.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barLblNoProject.Id = 116;
            this._barLblNoProject.Name = "_barLblNoProject";
            this._barLblNoProject.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _barBtnNewSolution
            // 
            resources.ApplyResources(this._barBtnNewSolution, "_barBtnNewSolution");
            this._barBtnNewSolution.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barBtnNewSolution.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnNewSolution.Glyph")));
            this._barBtnNewSolution.Id = 82;
            this._barBtnNewSolution.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnNewSolution.LargeGlyph")));
            this._barBtnNewSolution.Name = "_barBtnNewSolution";
            this._barBtnNewSolution.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNewSolutionBtnClick);
            // 
            // _barBtnSolutionOverview
            // 
            resources.ApplyResources(this._barBtnSolutionOverview, "_barBtnSolutionOverview");
            this._barBtnSolutionOverview.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barBtnSolutionOverview.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnSolutionOverview.Glyph")));
            this._barBtnSolutionOverview.Id = 84;
            this._barBtnSolutionOverview.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnSolutionOverview.LargeGlyph")));
            this._barBtnSolutionOverview.Name = "_barBtnSolutionOverview";
            this._barBtnSolutionOverview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSolutionPropertiesBtnClick);
            // 
            // _barBtnCloseSolution
            // 
            resources.ApplyResources(this._barBtnCloseSolution, "_barBtnCloseSolution");
            this._barBtnCloseSolution.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barBtnCloseSolution.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnCloseSolution.Glyph")));
            this._barBtnCloseSolution.Id = 85;
            this._barBtnCloseSolution.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnCloseSolution.LargeGlyph")));
            this._barBtnCloseSolution.Name = "_barBtnCloseSolution";
            this._barBtnCloseSolution.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCloseSolutionBtnClick);
            // 
            // _barBtnPrint
            // 
            resources.ApplyResources(this._barBtnPrint, "_barBtnPrint");
            this._barBtnPrint.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barBtnPrint.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnPrint.Glyph")));
            this._barBtnPrint.Id = 87;
            this._barBtnPrint.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnPrint.LargeGlyph")));
            this._barBtnPrint.Name = "_barBtnPrint";
            this._barBtnPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPrintBtnClick);
            // 
            // _barMenuExport
            // 
            resources.ApplyResources(this._barMenuExport, "_barMenuExport");
            this._barMenuExport.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barMenuExport.Id = 91;
            this._barMenuExport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnScreenshot),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnLittlePlanet),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPdf),
            new DevExpress.XtraBars.LinkPersistInfo(this._barBtnPointcloudExportTool)});
            ((DevExpress.XtraBars.BarCustomContainerItem)(this._barMenuExport)).MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("resource.FontSizeDelta3")));
            ((DevExpress.XtraBars.BarCustomContainerItem)(this._barMenuExport)).MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("resource.FontStyleDelta3")));
            ((DevExpress.XtraBars.BarCustomContainerItem)(this._barMenuExport)).MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("resource.GradientMode3")));
            ((DevExpress.XtraBars.BarCustomContainerItem)(this._barMenuExport)).MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image3")));
            this._barMenuExport.Name = "_barMenuExport";
            // 
            // _barBtnScreenshot
            // 
            resources.ApplyResources(this._barBtnScreenshot, "_barBtnScreenshot");
            this._barBtnScreenshot.CategoryGuid = new System.Guid("29a0c7cd-b9a2-42b4-9a31-cc5c66009a28");
            this._barBtnScreenshot.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnScreenshot.Glyph")));
            this._barBtnScreenshot.Id = 86;
            this._barBtnScreenshot.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnScreenshot.LargeGlyph")));
            this._barBtnScreenshot.Name = "_barBtnScreenshot";
            this._barBtnScreenshot.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportScreenshotBtnClick);
            // 
            // _barBtnLittlePlanet
            // 
            resources.ApplyResources(this._barBtnLittlePlanet, "_barBtnLittlePlanet");
            this._barBtnLittlePlanet.CategoryGuid = new System.Guid("29a0c7cd-b9a2-42b4-9a31-cc5c66009a28");
            this._barBtnLittlePlanet.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnLittlePlanet.Glyph")));
            this._barBtnLittlePlanet.Id = 123;
            this._barBtnLittlePlanet.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnLittlePlanet.LargeGlyph")));
            this._barBtnLittlePlanet.Name = "_barBtnLittlePlanet";
            this._barBtnLittlePlanet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportLittlePlanetBtnClick);
            // 
            // _barBtnPdf
            // 
            resources.ApplyResources(this._barBtnPdf, "_barBtnPdf");
            this._barBtnPdf.CategoryGuid = new System.Guid("29a0c7cd-b9a2-42b4-9a31-cc5c66009a28");
            this._barBtnPdf.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnPdf.Glyph")));
            this._barBtnPdf.Id = 88;
            this._barBtnPdf.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnPdf.LargeGlyph")));
            this._barBtnPdf.Name = "_barBtnPdf";
            this._barBtnPdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportPdfBtnClick);
            // 
            // _barBtnPointcloudExportTool
            // 
            resources.ApplyResources(this._barBtnPointcloudExportTool, "_barBtnPointcloudExportTool");
            this._barBtnPointcloudExportTool.CategoryGuid = new System.Guid("29a0c7cd-b9a2-42b4-9a31-cc5c66009a28");
            this._barBtnPointcloudExportTool.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnPointcloudExportTool.Glyph")));
            this._barBtnPointcloudExportTool.Id = 101;
            this._barBtnPointcloudExportTool.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnPointcloudExportTool.LargeGlyph")));
            this._barBtnPointcloudExportTool.Name = "_barBtnPointcloudExportTool";
            this._barBtnPointcloudExportTool.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportPointcloudBtnClick);
            // 
            // _barBtnPreprocessCloud
            // 
            resources.ApplyResources(this._barBtnPreprocessCloud, "_barBtnPreprocessCloud");
            this._barBtnPreprocessCloud.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barBtnPreprocessCloud.Glyph = global::AlvoZo.Properties.Resources.imgProcessCloud16;
            this._barBtnPreprocessCloud.Id = 124;
            this._barBtnPreprocessCloud.LargeGlyph = global::AlvoZo.Properties.Resources.imgProcessCloud32;
            this._barBtnPreprocessCloud.Name = "_barBtnPreprocessCloud";
            this._barBtnPreprocessCloud.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnProcessCloudBtnClick);
            // 
            // _barBtnExit
            // 
            resources.ApplyResources(this._barBtnExit, "_barBtnExit");
            this._barBtnExit.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barBtnExit.Glyph = ((System.Drawing.Image)(resources.GetObject("_barBtnExit.Glyph")));
            this._barBtnExit.Id = 89;
            this._barBtnExit.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("_barBtnExit.LargeGlyph")));
            this._barBtnExit.Name = "_barBtnExit";
            this._barBtnExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExitBtnClick);
            // 
            // _barMenuDisplay
            // 
            resources.ApplyResources(this._barMenuDisplay, "_barMenuDisplay");
            this._barMenuDisplay.CategoryGuid = new System.Guid("9b39d12f-34b2-4f27-88d3-499887aede1d");
            this._barMenuDisplay.Id = 1;
        }
    }
}
