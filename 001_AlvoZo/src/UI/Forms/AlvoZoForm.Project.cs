/*
 * Loads, saves and closes projects for the main form, and opens, restores or closes the model that
 * belongs to each project. LoadProject takes a project file through backup, restore, layout,
 * license, hint and model-restore steps. It then swaps the result into the shared
 * TemplateToolControl.Project and _ctrlCalleTo.Project. SaveProject writes the application state
 * and the bar layout back into that same project object before ProjectHelper.SaveAs. CloseProject
 * may call SaveProject, then CloseModel, and finally installs the default project from
 * ProjectHelper.RestoreDefault. The autosave timer and the temporary license are started,
 * restarted or cleared along these paths.
 */
using DevExpress;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Events;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraSplashScreen;
using log4net;
using AlvoZo;
using AlvoZo.NET;
using AlvoZo.Properties;
using AlvoZo.Shared;
using AlvoZo.UI;
using AlvoZo.UI.Controls;
using AlvoZo.UI.Forms;
using AlvoZo.UI.Tools;
using AlvoZo.UI.Tools.Measurement;
using AlvoZo.Utils;
using AlvoZo.XML.Applications;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Tools;
using Shared;
using Shared.Assembly;
using Shared.Core;
using Shared.Core.Common;
using Shared.FeedbackClient;
using Shared.Formats;
using Shared.Geo.Common;
using Shared.License;
using Shared.LicenseClient;
using Shared.ProxyClient;
using Shared.Sqlite;
using Shared.UI;
using Shared.UI.Controls;
using Shared.UI.Forms;
using Shared.UpdateClient;
using SlimMath;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AlvoZo.UI.Forms
{
  public partial class AlvoZoForm : XtraForm, IUpdateListener
  {
    #region Methods

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LoadProject(string strFilename)
    {
      // Loading is skipped while the wait form is showing, because a load that is already running
      // has opened it.
      if (_mgrSplash.IsSplashFormVisible) return;

      var settings = AlvoZoSettings.GetInstance();

      // Casting to ETool? makes FirstOrDefault return null on an empty dictionary rather than the
      // enum's default value. The loop therefore ends only once _dictToolFactories is empty, so
      // each GetToolControl call has to remove the key it was given.
      while (_dictToolFactories.Keys.Select(x => (ETool?)x).FirstOrDefault() is ETool et)
        GetToolControl(et, true, true);

      try
      {
        // A path that fails the compatibility check stops the load before any backup or restore
        // takes place.
        if (PathHelper.CheckPathForCompatibilityIssues(strFilename))
        { 
          TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strIncompatiblePathWarning, SystemIcons.Warning, MessageBoxButtons.OK);
          return;
        }

        // The backup step has its own try block, so a failure there is logged and shown, but
        // loading still goes on.
        if (settings.BackupProjectsOnLoading)
        {
          bool bBackup = true;
          long iFilesystemAvailable = ProjectHelper.GetProjectSize(strFilename);
          // When GetProjectSize returns more than 100, the user confirms the backup first; any
          // answer other than Yes skips it.
          if (iFilesystemAvailable > 100)
          {
            var strMsg = string.Format(Resources.strLargeBackupWarning, iFilesystemAvailable);
            var result = TemplateMessageBox.ShowDialog(this, Resources.strWarning, strMsg, SystemIcons.Question, MessageBoxButtons.YesNo);
            if (result != DialogResult.Yes)
              bBackup   = false;
          }

          if (bBackup)
            ProjectHelper.Backup(strFilename);
        }
      }
      catch (Exception ex)
      {
        // Log the exception.
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }

      try
      {
        _mgrSplash.ShowWaitForm();
        _mgrSplash.SetWaitFormCaption(Resources.strPleaseWait);
        _mgrSplash.SetWaitFormDescription(Resources.strLoading);
        // The wait form and the indeterminate taskbar progress signal that the restore below may
        // take a while.
        _mgrTaskbar.ProgressMode = DevExpress.Utils.Taskbar.Core.TaskbarButtonProgressMode.Indeterminate;

        AlvoZoProject project = ProjectHelper.Restore(this, strFilename, _listTools);
        TestInternetConnection();
        // TestInternetConnection runs even when Restore returned null; the null check after it
        // aborts through the outer catch.
        if (project == null)
          throw new Exception(Resources.strProjectLoadingFailed);

        // Both holders get the same project object, so the tool controls and _ctrlCalleTo work on
        // one shared instance.
        TemplateToolControl.Project = _ctrlCalleTo.Project = project;
        _barLblProjectName.Caption  = project.Name;

        if (!string.IsNullOrEmpty(TemplateToolControl.Project.BarStates))
        {
          // EndUpdate in the finally below always balances these BeginUpdate calls, even when
          // applying the saved layout throws.
          _mgrBar.BeginUpdate();
          _mgrDock.BeginUpdate();
          try
          {
            using (var mem = new MemoryStream())
            using (var writer = new StreamWriter(mem))
            {
              try
              {
                // The stored layout string goes into a memory stream, is flushed, and the stream
                // is rewound to 0 so that CheckLayoutCompabilityAndApply reads from the start. A
                // bad layout is only logged.
                writer.Write(TemplateToolControl.Project.BarStates);
                writer.Flush();
                mem.Position = 0;
                CheckLayoutCompabilityAndApply(mem, true);
              }
              catch (Exception ex)
              {
                // Log the exception.
                LogManager.GetLogger(GetType()).Error(ex.Message, ex);
              }
            }
          }
          catch (Exception ex)
          {
            // Log the exception.
            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
          }
          finally
          {
            _mgrBar.EndUpdate();
            _mgrDock.EndUpdate();
          }
        }
        if (!string.IsNullOrEmpty(TemplateToolControl.Project.License))
        {
          bool bTestOK = false;
          try
          {
            // The wait form is closed first because a license dialog may follow.
            if (_mgrSplash.IsSplashFormVisible)
              _mgrSplash.CloseWaitForm();
            var licMode      = -1;
            var asm          = Assembly.GetEntryAssembly();
            var strMutexName = Paths.GetAssemblyProduct(asm);
             
            if (Program.LicenseClient.SetTemporaryLicense(TemplateToolControl.Project.License) && licMode == 1)
            {
              var frm = new ProjectLicenseForm();
              var result = frm.ShowDialog(this);
              bTestOK = result == DialogResult.Yes;
            }
          }
          catch (Exception ex)
          {
            // Log the exception.
            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
          }
          finally 
          {
            // The temporary license stays in place only when ProjectLicenseForm returned Yes. Any
            // other outcome, including an exception, clears it.
            if (!bTestOK)
              Program.LicenseClient.ClearTemporaryLicense();
          }
        }

        try
        {
          if (settings.ShowProjectToolHints)
          {
            var strPrompt = string.Empty;
            var frmMeasurement     = GetToolControl<MeasurementForm>(ETool.Measurement, true, true);

            // A measurement list with more than 500 entries adds a hint. A later hint would be
            // added after a blank line, since strPrompt is built up by joining.
            if (((MeasurementSettings)frmMeasurement.Settings).MeasurementList.Count > 500)
            {
              if (string.IsNullOrEmpty(strPrompt))
                strPrompt = Resources.strProjectHintTooManyMeasurements;
              else
                strPrompt = $"{strPrompt}{System.Environment.NewLine}{System.Environment.NewLine}{Resources.strProjectHintTooManyMeasurements}";
            }

            if (!string.IsNullOrEmpty(strPrompt))
            {
              if (_mgrSplash.IsSplashFormVisible)
                _mgrSplash.CloseWaitForm();

              TemplateMessageBox.ShowDialog(this, Resources.strProjectHints, strPrompt, SystemIcons.Warning, MessageBoxButtons.OK);
            }
          }
        }
        catch (Exception ex)
        {
          // Log the exception.
          LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        }

        int iResult = 0;
        if (!string.IsNullOrEmpty(TemplateToolControl.Project.ModelPath))
        {
          // _strLoadingModel holds the label "Project" while the state is restored from
          // CalleToContext; after that it holds the model path that is being tried.
          _strLoadingModel = "Project";
          iResult          = AlvoZoNET.RestoreApplicationState(TemplateToolControl.Project.CalleToContext, 1, null);
          // A return of 0 from the context restore falls back to restoring from ModelPath. A
          // relative path is taken from the project file's folder, e.g. project
          // D:\Work\a.panoptcfg with ModelPath m\x.panopt gives D:\Work\m\x.panopt.
          if (iResult == 0)
          {
            if (Path.IsPathRooted(TemplateToolControl.Project.ModelPath))
            {
              _strLoadingModel = TemplateToolControl.Project.ModelPath;
              iResult          = AlvoZoNET.RestoreApplicationState(TemplateToolControl.Project.ModelPath, 1, _strLoadingModel);
            }
            else
            {
              _strLoadingModel = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), TemplateToolControl.Project.ModelPath);
              iResult          = AlvoZoNET.RestoreApplicationState(_strLoadingModel, 1, _strLoadingModel);
            }
          }
        }
        else
        {
          // A project without a ModelPath gets Model.panopt next to its project file, and that
          // path is stored back into the project before the model is loaded.
          var strModelPath                 = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), "Model.panopt");

          TemplateToolControl.Project.ModelPath = strModelPath;
          iResult = AlvoZoNET.LoadModel(strModelPath, 1);
        }

        // Only a result of 1 counts as success: it records the MRU entry, starts autosave if
        // enabled and sets the title. Any other value shows the model-loading error.
        if (iResult == 1)
        {
          settings.AddProjectMruEntry(project.Name, strFilename);
          if (AlvoZoSettings.GetInstance().AutoSaveProject)
            StartAutoSaveTimer();
          
          if (TemplateToolControl.Project != null)
          {
            if (!TemplateToolControl.Project.IsDefault)
              Text = $"{_strTitle} - <{TemplateToolControl.Project.Name}> [{TemplateToolControl.Project.Filename}]";
            else
              Text = _strTitle;
          }
          else
            Text = _strTitle;
        }
        else
          TemplateMessageBox.ShowDialog(this, Resources.strError, Resources.strModelLoadingFailed, SystemIcons.Error, MessageBoxButtons.OK);
      }
      catch (Exception ex)
      {
        // The wait form is closed before the error dialog so the dialog is not hidden behind it.
        if (_mgrSplash.IsSplashFormVisible)
          _mgrSplash.CloseWaitForm();

        // Log the exception.
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool SaveProject(string strFilename, bool bSilent = false, bool bResetBarStates = false)
    {
      try
      {
        var strName  = Path.GetFileName(strFilename);
        // Each folder may hold exactly one .panoptcfg file. If any exist, the save goes ahead only
        // when there is a single one whose name matches case-insensitively. So saving b.panoptcfg
        // beside a.panoptcfg is refused, while saving A.PANOPTCFG over a.panoptcfg is allowed.
        var strFiles = Directory.GetFiles(Path.GetDirectoryName(strFilename), "*.panoptcfg");
        if (strFiles.Length >= 1)
        {
          var strExisting = Path.GetFileName(strFiles[0]);
          if (strExisting.ToLower() != strName.ToLower() || strFiles.Length > 1)
          {
            TemplateMessageBox.ShowDialog(this, Resources.strWarning, Resources.strProjectDirectoryWarning, SystemIcons.Warning, MessageBoxButtons.OK);
            return false;
          }
        }

        // A silent save skips the revision dialog, the MRU entry and the success message.
        if (!bSilent)
        {
          var frm = new SaveRevisionForm();
          if (frm.ShowDialog(this) != DialogResult.OK)
            return false;
        }

        // A failed backup asks the user about continuing only for non-default projects; the
        // default project goes on saving without asking.
        if (!ProjectHelper.Backup(strFilename) && !TemplateToolControl.Project.IsDefault)
        {
          var result = TemplateMessageBox.ShowDialog(this, Resources.strError, Resources.strBackupFailedContinue, SystemIcons.Error, MessageBoxButtons.YesNo);
          if (result != DialogResult.Yes)
            return false;
        }
          
        var sb = new StringBuilder(16384);

        // The builder's capacity of 16384 is passed as the buffer size for the application state.
        AlvoZoNET.GetApplicationState(sb, sb.Capacity);

        // An empty or unnamed project takes its name from the model description, read into a
        // 1024-capacity buffer.
        if (string.IsNullOrEmpty(TemplateToolControl.Project.Name) || TemplateToolControl.Project.Name.Equals(Resources.strUnnamed))
        {
          var strInfo = new StringBuilder(1024);
          AlvoZoNET.GetModelDescription(strInfo);
          TemplateToolControl.Project.Name = strInfo.ToString();
        }

        // When the project is default or bResetBarStates is set, the current layout is not
        // captured, and BarStates keeps whatever it already held.
        if (!TemplateToolControl.Project.IsDefault && !bResetBarStates)
        {
          try
          {
            using (var mem = new MemoryStream())
            {
              _mgrBar.SaveLayoutToStream(mem);
              // The stream is rewound after SaveLayoutToStream so the reader gets the whole
              // layout. If capturing the layout fails, the error is only logged and the save goes
              // on.
              mem.Position = 0;

              using (var reader = new StreamReader(mem))
              {
                string strContent                   = reader.ReadToEnd();
                TemplateToolControl.Project.BarStates = strContent;
              }
            }
          }
          catch (Exception ex)
          {
            // Log the exception.
            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
          }
        } 

        // CalleToContext is set just before SaveAs so the file gets the state taken above.
        TemplateToolControl.Project.CalleToContext = sb.ToString();
        ProjectHelper.SaveAs(TemplateToolControl.Project, strFilename, _listTools, false);

        if (!TemplateToolControl.Project.IsDefault)
          Text                = $"{_strTitle} - <{TemplateToolControl.Project.Name}> [{TemplateToolControl.Project.Filename}]";

        if (!bSilent)
        {
          AlvoZoSettings.GetInstance().AddProjectMruEntry(TemplateToolControl.Project.Name, strFilename);
          TemplateMessageBox.ShowDialog(this, Resources.strSuccess, Resources.strProjectSaved, SystemIcons.Information, MessageBoxButtons.OK);
        }

        // The autosave timer is restarted, so its interval counts from this save.
        StopAutoSaveTimer();
        if (AlvoZoSettings.GetInstance().AutoSaveProject)
          StartAutoSaveTimer();

        AlvoZoNET.CleanUp();

        return true;
      }
      catch (Exception ex)
      {
        // Log the exception.
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }
      // Reached only after an exception, which has already been logged and shown.
      return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool CloseProject()
    {
      try
      {
        // Autosave is stopped first so it cannot run while the project is being closed.
        StopAutoSaveTimer();

        var strMsg = "";
        // The prompt lists the project properties and each dirty tool caption, one per line.
        if (TemplateToolControl.Project.IsDirty) 
          strMsg += Resources.strProjectProperties + global::System.Environment.NewLine;

        foreach (var control in _listTools)
          if (control.Dirty) 
            strMsg += $"{control.Caption}{System.Environment.NewLine}";

        if (!string.IsNullOrEmpty(strMsg))
        {
          var result = TemplateMessageBox.ShowDialog(this, Resources.strUnsavedChanges, Resources.strSaveChangesQuestion + global::System.Environment.NewLine + global::System.Environment.NewLine + strMsg, SystemIcons.Question, MessageBoxButtons.YesNoCancel);
          // Cancel keeps the project open, and so does a Yes whose non-silent save fails. A No or
          // no result at all discards the changes.
          if (result.HasValue)
          {
            switch (result.Value)
            {
              case DialogResult.Cancel: return false;
              case DialogResult.Yes:
                if (!SaveProject(TemplateToolControl.Project.Filename, false))
                  return false;
                break;
            }
          }
        }

        // The model is closed before the dirty flags are cleared and the default project is
        // restored.
        if (AlvoZoNET.IsModelLoaded() == 1)
          CloseModel();

        TemplateToolControl.Project.IsDirty = false;
        foreach (var control in _listTools)
          control.Dirty                     = false;

        // With no project open, the status labels show the entry assembly's company, product and
        // version plus revision.
        _barLblProjectName.Caption = Paths.GetAssemblyCompany(Assembly.GetEntryAssembly());
        _barLblModelName.Caption = Paths.GetAssemblyProduct(Assembly.GetEntryAssembly());
        _barLblProjectPath.Caption = Paths.GetAssemblyVersion(Assembly.GetEntryAssembly(), false) + " Rev " + Paths.GetAssemblyRevision(Assembly.GetEntryAssembly());

        // The default project replaces the closed one in both shared holders, as in LoadProject.
        TemplateToolControl.Project = _ctrlCalleTo.Project = ProjectHelper.RestoreDefault(this, _listTools);
        Text = _strTitle;
      }
      catch (Exception ex)
      {
        // Log the exception.
        LogManager.GetLogger(GetType()).Error(ex.Message, ex);
        TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
      }
      finally 
      {
        // This finally block also runs on the early return false, so the temporary license is
        // cleared even when the user cancels.
        Program.LicenseClient.ClearTemporaryLicense();

        try
        {
          GC.Collect();
          GC.WaitForPendingFinalizers();
        }
        catch (Exception ex)
        {
          // Log the exception.
          LogManager.GetLogger(GetType()).Error(ex.Message, ex);
          TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
        }
      }
      // Also reached after a caught exception, so the caller is told the close succeeded.
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CloseModel()
    {
      // This check tests for any value above 0, while CloseProject tests for exactly 1 before
      // calling this method.
      if (AlvoZoNET.IsModelLoaded() > 0)
      {
        try
        {
          // The inner try lets the default-project save and the clearing of the coordinate fields
          // still run when the model close throws.
          try
          {
            AlvoZoNET.CloseModel();
          }
          catch (Exception ex)
          {
            // Log the exception.
            LogManager.GetLogger(GetType()).Error(ex.Message, ex);
            TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
          }

          // Only the default project is saved here, through ProjectHelper.Save, and then its
          // labels go back to product and version.
          if (TemplateToolControl.Project.IsDefault)
          {
            ProjectHelper.Save(TemplateToolControl.Project, _listTools, false);
            _barLblModelName.Caption = Paths.GetAssemblyProduct(Assembly.GetEntryAssembly());
            _barLblProjectPath.Caption = Paths.GetAssemblyVersion(Assembly.GetEntryAssembly(), false) + " Rev " + Paths.GetAssemblyRevision(Assembly.GetEntryAssembly()).ToString();
          }

          // The easting, northing and height fields are emptied because no model is loaded any
          // more.
          _barTextEasting.EditValue = _barTextNorthing.EditValue = _barTextHeight.EditValue = "";
        }
        catch (Exception ex)
        {
          // Log the exception.
          LogManager.GetLogger(GetType()).Error(ex.Message, ex);
          TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
        }
        finally
        {
          // A garbage collection and waiting for finalizers runs after every close attempt,
          // whether it succeeded or failed.
          GC.Collect();
          GC.WaitForPendingFinalizers();
        }
      }
    }

    #endregion Methods
  }
}
