/*
 * Holds the menu and toolbar handlers of the main viewer form. Each one reacts to a DevExpress bar
 * item click or a menu popup and passes the work on to the AlvoZoNET layer, a settings singleton,
 * a dialog, or the form's own load, save and close methods. The recent-model and recent-project
 * popups rebuild their buttons from the settings MRU lists every time they open, and each button
 * sends its caption back to LoadModelAsync or LoadProject. The File menu popup recomputes the
 * Enabled state of its items from three facts: the IsModelLoaded result, whether the current
 * project is the default one, and whether _solution is set. Many handlers catch exceptions, log
 * them under the form's type and show them in an error dialog, so those exceptions never reach the
 * message loop.
 */
using DevExpress.XtraBars;
using Ionic.Zip;
using log4net;
using AlvoZo.NET;
using AlvoZo.Shared.Classes;
using AlvoZo.Shared.Log;
using AlvoZo.UI.Tools;
using AlvoZo.Utils;
using AlvoZo.XML.Applications;
using AlvoZo.XML.Projects;
using Shared.Assembly;
using Shared.FeedbackClient.Forms;
using Shared.Geo.Common;
using Shared.ProxyClient.Forms;
using Shared.ProxyClient.XML;
using Shared.UI.Forms;
using Shared.UpdateClient;
using Shared.UpdateClient.Forms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AlvoZo.Properties;

namespace AlvoZo.UI.Forms
{
  public partial class AlvoZoForm : DevExpress.XtraEditors.XtraForm, IUpdateListener
  {
    #region EventHandler 

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnCacheBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      try
      {
        AlvoZoNET.ShowCacheDialog();
      }
      catch (Exception ex)
      {
        // This is the error path the catching handlers share. The exception is logged first and
        // then shown modally over this form, so the log entry is written even if the dialog itself
        // fails.
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(
          this,
          Resources.strError,
          ex,
          true);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnDisplayBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      try
      {
        AlvoZoNET.ShowSettingsDialog();
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(
          this,
          Resources.strError,
          ex,
          true);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnRecentModelsMenuPopup(
      object sender,
      EventArgs e)
    {
      // The links are copied into a separate list first because the loop below removes items from
      // the bar manager, which can change this ItemLinks collection while it is being enumerated.
      var listLinksToRemove = new List<BarItemLink>();
      foreach (BarItemLink itemLink in _barMenuRecentModels.ItemLinks)
      {
        listLinksToRemove.Add(itemLink);
      }
      foreach (var barItemLink in listLinksToRemove)
      {
        // The placeholder label is only hidden, never removed, so it can be shown again below.
        // Every other link belongs to a button made on an earlier popup and is dropped, so entries
        // don't pile up across popups.
        if (barItemLink.Item == _barLblNoModel)
        {
          barItemLink.Visible = false;
        }
        else
        {
          _mgrBar.Items.Remove(barItemLink.Item);
        }
      }
      // This stays false when the MRU list is empty or when every button creation threw. In both
      // cases the placeholder links are made visible again.
      var bSuccess = false;
      foreach (var recentModel in
        AlvoZoSettings.GetInstance().NamedModelMruList)
      {
        try
        {
          // The MRU entry's value2 becomes the button caption, and OnRecentModelBtnClick reads
          // that caption back as the model to load, so the caption also serves as the key.
          var barBtnLoadModel = new BarButtonItem(_mgrBar, recentModel.value2);
          barBtnLoadModel.ItemClick += OnRecentModelBtnClick;
          _barMenuRecentModels.ItemLinks.Add(barBtnLoadModel);
          bSuccess = true;
        }
        catch (Exception)
        {
          // A failing entry is skipped so the rest of the list still appears. When a debugger is
          // attached, execution stops here so the failure can be inspected.
          if (Debugger.IsAttached)
          {
            Debugger.Break();
          }
        }
      }
      if (!bSuccess)
      {
        foreach (BarItemLink barItemLink in _barLblNoModel.Links)
        {
          barItemLink.Visible = true;
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnRecentProjectsMenuPopup(
      object sender,
      EventArgs e)
    {
      // This is the same rebuild as the recent-models popup, but it uses the project MRU list, the
      // no-project placeholder and OnRecentProjectBtnClick.
      var listLinksToRemove = new List<BarItemLink>();
      foreach (BarItemLink itemLink in _barMenuRecentProjects.ItemLinks)
      {
        listLinksToRemove.Add(itemLink);
      }
      foreach (var barItemLink in listLinksToRemove)
      {
        if (barItemLink.Item == _barLblNoProject)
        {
          barItemLink.Visible = false;
        }
        else
        {
          _mgrBar.Items.Remove(barItemLink.Item);
        }
      }
      var bSuccess = false;
      foreach (var recentProject in
        AlvoZoSettings.GetInstance().NamedProjectMruList)
      {
        try
        {
          var barBtnLoadProject = new BarButtonItem(_mgrBar, recentProject.value2);
          barBtnLoadProject.ItemClick += OnRecentProjectBtnClick;
          _barMenuRecentProjects.ItemLinks.Add(barBtnLoadProject);
          bSuccess = true;
        }
        catch (Exception)
        {
          if (Debugger.IsAttached)
          {
            Debugger.Break();
          }
        }
      }
      if (!bSuccess)
      {
        foreach (BarItemLink barItemLink in _barLblNoProject.Links)
        {
          barItemLink.Visible = true;
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnRecentProjectBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      // The caption, set from the MRU entry's value2, is passed to LoadProject unchanged.
      var _s_sz_project = e.Item.Caption;
      LoadProject(_s_sz_project);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnRecentModelBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      var _s_sz_model = e.Item.Caption;
      // These are the same arguments OnLoadModelBtnClick passes, so a model opened from the recent
      // list starts the same way as one picked in the open dialog.
      LoadModelAsync(
        _s_sz_model, 
        GeoVector3.Empty, 
        GeoVector3.Empty,
        -1,
        false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnExitBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      // This takes the normal form closing path, the same one the update and dock-reset handlers
      // use.
      Close();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnHelpBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      try
      {
        // Resources.strHelp is passed as the help target. Any exception thrown while opening it is
        // logged and shown.
        Help.ShowHelp(this, Resources.strHelp);
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(
          this,
          Resources.strError,
          ex,
          true);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnForumBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      try
      {
        // Process.Start opens the resource string through the shell, so the program registered for
        // it handles it. A failure to start is logged and reported.
        Process.Start(Resources.strForum);
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(
          this,
          Resources.strError,
          ex,
          true);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnDebugModeBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      try
      {
        // The toggle's Down state is sent to SetDebugMode as 1 when pressed and 0 otherwise.
        AlvoZoNET.SetDebugMode(_barBtnDebugMode.Down ? 1 : 0);
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(
          this,
          Resources.strError,
          ex,
          true);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnDebugInfoBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      try
      {
        // The confirmation uses the clicked link's caption as its title, and only Yes continues.
        var dialogResult = TemplateMessageBox.ShowDialog(
          this,
          e.Link.Caption,
          Resources.strCollectingDebugInfo,
          SystemIcons.Question,
          MessageBoxButtons.YesNo);
        if (dialogResult == DialogResult.Yes)
        {
          var saveFileDialog = new SaveFileDialog();
          saveFileDialog.Filter = Resources.strZipFileFilter;
          saveFileDialog.DefaultExt = ".zip";
          // Files are collected only when a path was chosen and log4net is configured, because the
          // log location comes from log4netConfigurator. If logging is not configured, the method
          // returns without any message.
          if (saveFileDialog.ShowDialog(this) == DialogResult.OK &&
            log4netConfigurator.IsConfigured)
          {
            var listFilenamesToCopy = new List<string>();
            var directory = System.IO.Path.GetDirectoryName(
              log4netConfigurator.LogFilePhysical);
            // This gathers every file in the log folder that shares the log's base name, with any
            // extension. For a log file app.log the pattern is app.*, which matches app.log and
            // rolled files such as app.log.1.
            var filename = System.IO.Path.GetFileNameWithoutExtension(
              log4netConfigurator.LogFilePhysical);
            var listFilenames = Directory.GetFiles(
              directory, filename + ".*");
            if (listFilenames != null)
            {
              listFilenamesToCopy.AddRange(listFilenames);
            }
            // The settings XML from the local data folder is added only if it exists.
            var filenameSettings = System.IO.Path.Combine(
              PathHelper.LocalCalleToDataPath, "AlvoZoSettings.xml");
            if (File.Exists(filenameSettings))
            {
              listFilenamesToCopy.Add(filenameSettings);
            }
            // Save writes the archive to the chosen path, and the using block disposes the ZipFile
            // afterwards.
            using (var zip = new ZipFile(saveFileDialog.FileName))
            {
              zip.AddFiles(listFilenamesToCopy);
              zip.Save();
            }
            // The success notice appears only after Save returns. An exception while collecting or
            // zipping goes to the error path instead.
            TemplateMessageBox.ShowDialog(
              this,
              Resources.strSuccess,
              Resources.strDebugInfoCollected,
              SystemIcons.Information,
              MessageBoxButtons.OK);
          }
        }
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(
          this,
          Resources.strError,
          ex,
          true);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnInfoBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      // All About-box values are read from the entry assembly's attributes, so they describe the
      // running executable.
      var assemblyApplication = System.Reflection.Assembly.GetEntryAssembly();
      var applicationName = Paths.GetAssemblyProduct(assemblyApplication);
      var version = Paths.GetAssemblyVersion(assemblyApplication, false);
      var copyright = Paths.GetAssemblyCopyright(assemblyApplication);
      var company = Paths.GetAssemblyCompany(assemblyApplication);
      var description = Paths.GetAssemblyDescription(assemblyApplication);
      var revision = Paths.GetAssemblyRevision(assemblyApplication);
      // The revision is cast to short to match AboutForm's parameter, while FeedbackForm below
      // receives it without a cast.
      var aboutForm = new AboutForm(
        applicationName,
        version,
        copyright,
        company,
        description,
        (short)revision);
      aboutForm.ShowDialog(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnChangelogBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      var changelogForm = new ChangelogForm();
      changelogForm.ShowDialog(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnFeedbackBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      var assemblyApplication = System.Reflection.Assembly.GetEntryAssembly();
      var applicationName = Paths.GetAssemblyProduct(assemblyApplication);
      var version = Paths.GetAssemblyVersion(assemblyApplication, false);
      var revision = Paths.GetAssemblyRevision(assemblyApplication);
      // This passes the same product, version and revision the About box uses. The false and null
      // arguments are passed as they stand.
      var feedbackForm = new FeedbackForm(
        applicationName, version, revision, false, null);
      feedbackForm.ShowDialog(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnUpdateBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      var assemblyApplication = System.Reflection.Assembly.GetEntryAssembly();
      var applicationName = Paths.GetAssemblyProduct(assemblyApplication);
      var updateForm = new UpdateForm(
        false, applicationName, false, true, false);
      updateForm.ShowDialog(this);
      // CloseProject runs only when TerminationRequester is non-empty. If it returns true, the
      // value is handed to Program before the form closes. If it returns false, the form stays
      // open and the value is not used.
      if (!string.IsNullOrEmpty(updateForm.TerminationRequester) &&
        CloseProject())
      {
        Program.TerminationRequester = updateForm.TerminationRequester;
        Close();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnSaveDockStatesBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      try
      {
        var saveFileDialog = new SaveFileDialog();
        saveFileDialog.Filter = Resources.strXmlFileFilter;
        if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
        {
          // This writes the whole bar manager layout as XML to the chosen file.
          // OnRestoreDockStatesBtnClick can read such a file back.
          _mgrBar.SaveLayoutToXml(saveFileDialog.FileName);
        }
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(
          this,
          Resources.strError,
          ex,
          true);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnRestoreDockStatesBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      try
      {
        var openFileDialog = new OpenFileDialog();
        openFileDialog.Filter = Resources.strXmlFileFilter;
        if (openFileDialog.ShowDialog(this) == DialogResult.OK)
        {
          // FileMode.Open throws if the file is gone by now, and the catch below handles that. The
          // stream stays open only while CheckLayoutCompabilityAndApply runs.
          using (var fileStream =
            new FileStream(openFileDialog.FileName, FileMode.Open))
          {
            CheckLayoutCompabilityAndApply(fileStream, true);
          }
        }
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(
          this,
          Resources.strError,
          ex,
          true);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnResetDockStatesBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      try
      {
        if (File.Exists(PathHelper.BarLayoutFilename))
        {
          File.Delete(PathHelper.BarLayoutFilename);
        }
        _bDockStatesReset = true;
        // A named project keeps its own DockStates and BarStates strings, and both are set to
        // empty here so the project holds no layout either. The default project is left untouched.
        if (!TemplateToolControl.Project.IsDefault)
        {
          TemplateToolControl.Project.DockStates = 
            TemplateToolControl.Project.BarStates = string.Empty;
          // bOtherDirty tracks unsaved changes other than this reset. If the project was already
          // dirty, nothing is saved and it stays dirty, so the cleared states wait for a later
          // save. Otherwise each tool's Dirty flag is folded in and the project is saved. For
          // example, one dirty tool gives SaveProject(filename, false, true); a successful save
          // clears the flag, and a failed one leaves the project dirty.
          var bOtherDirty = TemplateToolControl.Project.IsDirty;
          if (!TemplateToolControl.Project.IsDirty)
          {
            foreach (var tool in _listTools)
            {
              bOtherDirty = bOtherDirty || tool.Dirty;
            }
            var bSaved = SaveProject(TemplateToolControl.Project.Filename, !bOtherDirty, true);
            if (bSaved)
            {
              bOtherDirty = false;
            }
          }
          TemplateToolControl.Project.IsDirty = bOtherDirty;
        }
        // The restart notice is shown before the form tries to close.
        TemplateMessageBox.ShowDialog(
          this, 
          Resources.strRestartRequired, 
          Resources.strDockStatesReset, 
          SystemIcons.Information, 
          MessageBoxButtons.OK);
        // Closing is tried up to three times, 200 ms apart; after the third failure the method
        // returns and the app stays open. The main form closes as File > Exit does (Mono's
        // Application.Exit holds its forms lock while the closing model waits for the finalizers,
        // one of which waits for that lock to dispose a message box: the viewer froze).
        var nRetryCounter = 3;
        while (nRetryCounter-- > 0)
        {
          try
          {
            Close();
            break;
          }
          catch (Exception)
          {
            System.Threading.Thread.Sleep(200);
          }
        }
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(
          this,
          Resources.strError,
          ex,
          true);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnFileMenuPopup(
      object sender,
      EventArgs e)
    {
      try
      {
        // Every popup recomputes availability from the current state. Loading a model needs no
        // loaded model, the default project and no solution. Closing a model needs a loaded model
        // and the default project, so a model belonging to a named project can't be closed from
        // this menu.
        _barBtnLoadModel.Enabled = AlvoZoNET.IsModelLoaded() == 0 && 
                                   TemplateToolControl.Project.IsDefault &&
                                   _solution == null;
        _barBtnCloseModel.Enabled = AlvoZoNET.IsModelLoaded() > 0 &&
                                    TemplateToolControl.Project.IsDefault;
        _barBtnModelProperties.Enabled = AlvoZoNET.IsModelLoaded() > 0;
        _barMenuRecentModels.Enabled = AlvoZoNET.IsModelLoaded() == 0 &&
                                       _solution == null;
        // Opening a project requires the default project, no solution and an IsModelLoaded result
        // of 0. The recent-projects submenu below uses the same three conditions.
        _barBtnLoadProject.Enabled = TemplateToolControl.Project.IsDefault &&
                                     AlvoZoNET.IsModelLoaded() == 0 &&
                                     _solution == null;
        // Saving is offered as soon as a model is loaded, even on the default project. In that
        // case OnSaveProjectBtnClick asks for a file name.
        _barBtnSaveProject.Enabled = AlvoZoNET.IsModelLoaded() > 0 ||
                                     !TemplateToolControl.Project.IsDefault;
        _barBtnImportProject.Enabled = !TemplateToolControl.Project.IsDefault;
        _barBtnCloseProject.Enabled = !TemplateToolControl.Project.IsDefault;
        _barBtnProjectProperties.Enabled = !TemplateToolControl.Project.IsDefault;
        _barMenuRecentProjects.Enabled = AlvoZoNET.IsModelLoaded() == 0 &&
                                         TemplateToolControl.Project.IsDefault &&
                                         _solution == null;
        // The solution items test IsModelLoaded() <= 0 while the model items test == 0. With a
        // result of -1, Load Solution is enabled (given no solution and the default project), but
        // Load Model is not.
        _barBtnLoadSolution.Enabled = _solution == null &&
                                      TemplateToolControl.Project.IsDefault &&
                                      AlvoZoNET.IsModelLoaded() <= 0;
        _barBtnNewSolution.Enabled = _solution == null &&
                                     TemplateToolControl.Project.IsDefault &&
                                     AlvoZoNET.IsModelLoaded() <= 0;
        _barBtnSolutionOverview.Enabled = _solution != null &&
                                          TemplateToolControl.Project.IsDefault;
        _barBtnCloseSolution.Enabled = _solution != null &&
                                       TemplateToolControl.Project.IsDefault;
        _barBtnScreenshot.Enabled = AlvoZoNET.IsModelLoaded() > 0;
        _barBtnPrint.Enabled = AlvoZoNET.IsModelLoaded() > 0;
        // Little planet and PDF also need a current panorama image, so an index below 0 disables
        // them.
        _barBtnLittlePlanet.Enabled = AlvoZoNET.IsModelLoaded() > 0 &&
                                      AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0;
        _barBtnPdf.Enabled = AlvoZoNET.IsModelLoaded() > 0 &&
                             AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0;
        _barBtnPointcloudExportTool.Enabled = AlvoZoNET.IsModelLoaded() > 0;
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(
          this,
          Resources.strError,
          ex,
          true);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnProxyBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      // The closed handler is attached before ShowDialog, so it runs however the dialog is closed.
      var proxyForm = new ProxyForm();
      proxyForm.FormClosed += OnProxyFormClosed;
      proxyForm.ShowDialog(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnProxyFormClosed(
      object sender, 
      FormClosedEventArgs e)
    {
      try
      {
        var proxySettings = ProxySettings.GetInstance();
        // The enum is mapped to the integer code SetProxySettings takes: None is 0, Custom is 1
        // and SystemDefault is 2. A value outside the switch keeps the default of 1, the same as
        // Custom.
        var nSettingsType = 1;
        switch (proxySettings.SettingsType)
        {
          case ProxySettings.ProxySettingsType.None:
            nSettingsType = 0;
            break;
          case ProxySettings.ProxySettingsType.Custom:
            nSettingsType = 1;
            break;
          case ProxySettings.ProxySettingsType.SystemDefault:
            nSettingsType = 2;
            break;
        }
        // The authentication type is mapped the same way: None is 0, Custom is 1 and
        // WindowsCredentials is 2. Any unlisted value stays 1.
        var nAuthenticationType = 1;
        switch (proxySettings.AuthenticationType)
        {
          case ProxySettings.ProxyAuthenticationType.None:
            nAuthenticationType = 0;
            break;
          case ProxySettings.ProxyAuthenticationType.Custom:
            nAuthenticationType = 1;
            break;
          case ProxySettings.ProxyAuthenticationType.WindowsCredentials:
            nAuthenticationType = 2;
            break;
        }
        // The settings are pushed on every close of the proxy dialog, whichever button closed it,
        // and the connection is then tested with them.
        AlvoZoNET.SetProxySettings(
          nSettingsType,
          proxySettings.UsePac ? 1 : 0,
          proxySettings.PacUrl,
          proxySettings.Host,
          proxySettings.Port,
          nAuthenticationType,
          proxySettings.User,
          proxySettings.Password,
          null);
        TestInternetConnection();
      }
      catch (Exception ex)
      {
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(
          this,
          Resources.strError,
          ex,
          true);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnLoadModelBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      // Nothing loads unless the dialog returns OK. Its Model property supplies what to load.
      var openModelForm = new OpenModelForm();
      if (openModelForm.ShowDialog(this) == DialogResult.OK)
      {
        LoadModelAsync(openModelForm.Model,
          GeoVector3.Empty, GeoVector3.Empty, -1, false);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnCloseModelBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      CloseModel();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnConfigurationBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      // The dialog is given the form's own bar manager.
      var configurationForm = new ConfigurationForm(_mgrBar);
      configurationForm.ShowDialog(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnLoadProjectBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      var openFileDialog = new OpenFileDialog();
      openFileDialog.Filter = Resources.strProjectFileFilter;
      if (openFileDialog.ShowDialog(this) == DialogResult.OK)
      {
        // The chosen path goes straight to LoadProject, and cancelling the dialog does nothing.
        LoadProject(openFileDialog.FileName);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSaveProjectBtnClick(
      object sender,
      ItemClickEventArgs e)
    {
      // For the default project the user picks a target file. A named project is saved back to its
      // own Filename.
      if (TemplateToolControl.Project.IsDefault)
      {
        var saveFileDialog = new SaveFileDialog();
        saveFileDialog.Filter = Resources.strProjectFileFilter;
        if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
        {
          // A path flagged by CheckPathForCompatibilityIssues only triggers a warning, and the
          // save still goes ahead afterwards.
          if (PathHelper.CheckPathForCompatibilityIssues(saveFileDialog.FileName))
          {
            TemplateMessageBox.ShowDialog(
              this,
              Resources.strWarning,
              Resources.strIncompatiblePathWarning,
              SystemIcons.Warning,
              MessageBoxButtons.OK);
          }
          SaveProject(saveFileDialog.FileName, false, false);
        }
      }
      else
      {
        SaveProject(TemplateToolControl.Project.Filename, false, false);
      }
    }

    #endregion
  }
}
