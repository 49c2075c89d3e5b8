using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using log4net;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.Utils.Taskbar.Core;
using Shared.Core.Common;
using Shared.Geo.Common;
using Shared.UI.Forms;
using Shared.UpdateClient;
using Shared.UpdateClient.XML;
using SlimMath;
using AlvoZo.NET;
using AlvoZo.Utils;
using AlvoZo.UI.Tools;

namespace AlvoZo.UI.Forms
{
  /// <summary>
  /// Main form
  /// </summary>
  public partial class AlvoZoForm : XtraForm, IUpdateListener
  {
    #region Interface IUpdateListener ************************************************

    void IUpdateListener.OnUpdateRequestSucceeded(CompactUpdateResponse response)
    {
      // This always posts to the UI thread with BeginInvoke, even when the call
      // already comes from it. The response is handled later, not during the call.
      this.BeginInvoke(new Action(() =>
      {
        this.OnUpdateRequestSucceeded(response);
      }));
    }

    #endregion

    #region Private methods **********************************************************

    /// <summary>
    /// Обработчик события "Изменилась текущая позиция камеры", вызываемый ядром
    /// </summary>
    private void OnCameraModifiedCallback(int iView, double dX, double dY, double dZ, float fAngle)
    {
      // The core calls this on its own thread. The handling is posted to the form's thread without
      // waiting, so the core is never blocked by UI work.
      this.BeginInvoke(new Action(() =>
      {
        this.OnCameraModified(iView, dX, dY, dZ, fAngle);
      }));
    }

    /// <summary>
    /// Обработчик события "Изменился режим просмотра панорамы", вызываемый ядром
    /// </summary>
    private void OnPanoramaModeEnteredCallback(int iParam, int bExternal)
    {
      // This is posted to the form's thread in the same way as the camera callback, for the same
      // reason.
      this.BeginInvoke(new Action(() =>
      {
        this.OnPanoramaModeEntered(iParam, bExternal);
      }));
    }

    /// <summary>
    /// Вызывается при получении нового сообщения на загрузку новой сцены/проекта
    /// </summary>
    /// <param name="strSolution">Путь к solution</param>
    /// <param name="strModel">Путь к модели</param>
    /// <param name="vecPosition">Координаты камеры</param>
    /// <param name="vecTarget">Позиция цели камеры</param>
    /// <param name="iImage">Индекс панорамной фотографии</param>
    /// <param name="strProject">Путь к проекту</param>
    public async Task OnStartOpenLocation(string strSolution, string strModel, GeoVector3 vecPosition, GeoVector3 vecTarget, int iImage, string strProject)
    {
      // Only one source is used, in this order of priority: solution, then model, then project.
      // Whatever the branch, the stored start parameters are cleared at the end, unless the user
      // answered No, which returns before that.
      try
      {
        if (!string.IsNullOrEmpty(strSolution))
        {
          // A file URI becomes its file's path, as for a project below.
          Uri uriSolution = new Uri(strSolution);
          if (uriSolution.IsFile)
            strSolution = Path.GetFullPath(uriSolution.LocalPath);

          // If a project other than the default one is open, it must be closed before the solution
          // loads. When CloseProject returns false, nothing is loaded.
          if (!TemplateToolControl.Project.IsDefault)
          {
            if (this.CloseProject()) // Если не отменено пользователем
              this.LoadSolution(strSolution);
          }
          else
          {
            if (AlvoZoNET.IsModelLoaded() > 0)
            {
              DialogResult? dlgres = TemplateMessageBox.ShowDialog(this, Properties.Resources.strOpenNewModelTitle, Properties.Resources.strOpenNewModelQuestion, SystemIcons.Question, MessageBoxButtons.YesNo);
              if (dlgres == DialogResult.No) // Если нет - ничего не делаем...
                return; // ...и уходим отсюда...
              else // Иначе закроем модель
              {
                AlvoZoNET.CloseModel();
              }
            }
            this.LoadSolution(strSolution);
          }
        }
        else if (!string.IsNullOrEmpty(strModel))
        {
          // Если указанный файл - это файл панорамной фотграфии,
          if ((strModel.EndsWith(".jpg", StringComparison.InvariantCultureIgnoreCase)))
          {
            // strModel is passed by ref below and may be replaced with the model path found in the
            // photo's metadata. This copy keeps the original photo path.
            string strFilename = (string)strModel.Clone();

            // Если в нем есть метаданные с путём к модели, то загрузим 3D модель по этому пути
            if (ModelHelper.GetModelFromImageMetadata(strFilename, ref strModel, ref iImage))
              await this.LoadModelAsync(strModel, GeoVector3.Empty, GeoVector3.Empty, iImage, false);
          }
          else if (AlvoZoNET.IsModelLoaded() > 0) // Если модель уже загружена,...
          {
            // Если указанная - это та же самая,...
            if (new Uri(strModel).AbsoluteUri == new Uri(TemplateToolControl.Project.ModelPath).AbsoluteUri)
            {
              // ...то отобразим панораму...
              if (iImage >= 0 && vecTarget.IsEmpty() == false)
              {
                AlvoZoNET.SetCurrentPanoramaImageIndexWithTarget(iImage, 0, Convert.ToDouble(vecTarget.X), Convert.ToDouble(vecTarget.Y), Convert.ToDouble(vecTarget.Z));
              }
              // ...или установим текущее положение...
              else if (iImage >= 0) // ...или установим текущее положение...
              {
                AlvoZoNET.SetCurrentPanoramaImageIndex(iImage, 0); // ...в паноарамную фотографию (если передан фрагмент навигации)...
              }
              // ...то переместим камеру...
              else if (vecPosition.IsEmpty() == false && vecTarget.IsEmpty() == false)
              {
                // A direction is used instead of the target itself. For example, position (0,0,0)
                // and target (3,4,0) give the direction (0.6,0.8,0). If position and target are
                // the same, the difference is zero before it is normalized.
                var vecPos = new Vector3d(Convert.ToDouble(vecPosition.X), Convert.ToDouble(vecPosition.Y), Convert.ToDouble(vecPosition.Z));
                var vecTgt = new Vector3d(Convert.ToDouble(vecTarget.X), Convert.ToDouble(vecTarget.Y), Convert.ToDouble(vecTarget.Z));
                var vecDir = vecTgt - vecPos;
                vecDir.Normalize();

                // Выйти из режима паноарамы
                if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
                  AlvoZoNET.ExitPanoramaMode();

                AlvoZoNET.NavigateToPositionDirection(vecPos.X, vecPos.Y, vecPos.Z, vecDir.X, vecDir.Y, vecDir.Z, 3000);
              }
              // ...иначе переместим камеру...
              else if (vecPosition.IsEmpty() == false)
              {
                // Выйти из режима паноарамы
                if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
                  AlvoZoNET.ExitPanoramaMode();

                AlvoZoNET.NavigateToPosition(Convert.ToDouble(vecPosition.X), Convert.ToDouble(vecPosition.Y), Convert.ToDouble(vecPosition.Z), 3000);
              }
            }
            else
            {
              DialogResult? dlgres = TemplateMessageBox.ShowDialog(this, Properties.Resources.strOpenNewModelTitle, Properties.Resources.strOpenNewModelQuestion, SystemIcons.Question, MessageBoxButtons.YesNo);
              if (dlgres == DialogResult.No) // Если нет - ничего не делаем...
                return; // ...и уходим отсюда...
              else // Иначе загрузим новую модель
              {
                await this.LoadModelAsync(strModel, vecPosition, vecTarget, iImage, false);
              }
            }
          }
          else
          {
            await this.LoadModelAsync(strModel, vecPosition, vecTarget, iImage, false);
          }
        }
        else if (!string.IsNullOrEmpty(strProject))
        {
          // A file URI becomes its file's path: the project keeps it as its file name, which its
          // tools' data folders are found beside.
          Uri uriProject = new Uri(strProject);
          if (uriProject.IsFile)
            strProject = Path.GetFullPath(uriProject.LocalPath);

          // A project with the same file name, ignoring case, is left open and nothing is asked.
          // Only a different file leads to the question.
          if (TemplateToolControl.Project != null && TemplateToolControl.Project.IsDefault == false) // Если она не пустая
          {
            if (!strProject.Equals(TemplateToolControl.Project.Filename, StringComparison.InvariantCultureIgnoreCase))
            {
              DialogResult? dlgres = TemplateMessageBox.ShowDialog(this, Properties.Resources.strOpenNewModelTitle, Properties.Resources.strOpenNewModelQuestion, SystemIcons.Question, MessageBoxButtons.YesNo);
              if (dlgres == DialogResult.No) // Если нет - ничего не делаем...
                return; // ...и уходим отсюда...
              else // Иначе закроем текущий проект...
              {
                if (this.CloseProject()) // ...и, если закрыть его удалось,
                  this.LoadProject(strProject); // ...откроем новый. 
              }
            }
          }
          else
          {
            if (AlvoZoNET.IsModelLoaded() > 0)// Если у нас что-то было открыто,
            {
              DialogResult? dlgres = TemplateMessageBox.ShowDialog(this, Properties.Resources.strOpenNewModelTitle, Properties.Resources.strOpenNewModelQuestion, SystemIcons.Question, MessageBoxButtons.YesNo);
              if (dlgres == DialogResult.No) // Если нет - ничего не делаем...
                return; // ...и уходим отсюда...
              else // Иначе закроем модель
              {
                AlvoZoNET.CloseModel();
              }
            }

            this.LoadProject(strProject);
          }
        }

        // Сбросим начальные параметры запуска
        this._strStartSolution = null;
        // These values are cleared here so that the start location is not applied a second time.
        this._strStartProject = null;
        this._strStartModel = null;
        this._vecStartPosition = GeoVector3.Empty;
        this._vecStartTarget = GeoVector3.Empty;
        this._iStartImage = -1;
      }
      catch (Exception ex) // Если ошибка, то выведем информацию
      {
        ILog log = LogManager.GetLogger(this.GetType());
        log.Error(ex.Message, ex); // Сообщение в лог

        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
      }
    }

    #endregion

    /// <summary>
    /// Обработчик нажатия кнопки запроса лицензии
    /// </summary>
    async private void AuthorizationForm_OnLicenseRequest()
    {
      // The license client must finish starting up before the form is built, or it may be used
      // before it is ready.
      await Program.LicenseClient.InitAsyncTask;

      // Only one license window is kept. ShowDialog blocks until the window closes, and a click
      // that arrives while it is open brings the existing window to the front.
      if (this._formLicense == null)
      {
        this._formLicense = new global::Shared.LicenseClient.Forms.LicenseFormNew(Program.LicenseClient, false, true);

        DialogResult res = this._formLicense.ShowDialog();

        this._formLicense = null;
      }
      else
      {
        this._formLicense.BringToFront();
      }
    }

    #region Public methods ***********************************************************

    /// <summary>
    /// Загружает модель сцены
    /// </summary>
    /// <param name="strFilename">Путь к модели</param>
    /// <param name="vecPosition">Координаты камеры</param>
    /// <param name="vecTarget">Позиция цели камеры</param>
    /// <param name="iImage">Индекс панорамной фотографии</param>
    /// <param name="bDeletePanoramaMetadataAfterClose">Удалить файл метаданных панорам после закрытия текущей модели</param>
    public async Task LoadModelAsync(string strFilename, GeoVector3 vecPosition, GeoVector3 vecTarget, int iImage, bool bDeletePanoramaMetadataAfterClose)
    {
      // Если загрузка уже идёт - ничего не делаем
      if (this._mgrSplash.IsSplashFormVisible)
        return;

      // If the wait form is already showing, a load is treated as running and this call is
      // ignored. No queue is kept.
      try
      {
        // Отображение окна ожидания во время загрузки...
        this._mgrSplash.ShowWaitForm();
        this._mgrSplash.SetWaitFormCaption(AlvoZo.Properties.Resources.strPleaseWait);
        this._mgrSplash.SetWaitFormDescription(AlvoZo.Properties.Resources.strLoading);

        // Добавление прогресса на кнопке приложения панели задач
        this._mgrTaskbar.ProgressMode = TaskbarButtonProgressMode.Indeterminate;

        // Закроем загруженную модель
        if (AlvoZoNET.IsModelLoaded() > 0)
        {
          // The metadata path comes from the project file after the model has been closed. An
          // error while deleting it must not stop the new model from loading, so it is swallowed
          // and only stops the debugger when one is attached.
          this.CloseModel();

          try
          {
            if (bDeletePanoramaMetadataAfterClose)
            {
              string strMetadata = Path.Combine(Path.GetDirectoryName(TemplateToolControl.Project.Filename), "panorama_metadata");
              if (File.Exists(strMetadata))
                File.Delete(strMetadata);
            }
          }
          catch (Exception)
          {
            if (Debugger.IsAttached)
              Debugger.Break();
          }
        }

        this.TestInternetConnection();

        // Передадим загружаемый путь...
        Uri uriLocation = new Uri(strFilename);
        // Local paths are made absolute, and other addresses keep their absolute URI form. The
        // result is kept in _strLoadingModel while the load runs.
        strFilename = uriLocation.IsFile ? Path.GetFullPath(uriLocation.LocalPath) : uriLocation.AbsoluteUri;
        this._strLoadingModel = strFilename;

        // The model path is stored only in the default project. A saved project keeps its own
        // path.
        if (TemplateToolControl.Project.IsDefault)
          TemplateToolControl.Project.ModelPath = strFilename;

        await AlvoZoNET.LoadModelAsync(strFilename);

        // The camera is placed only after the load has finished, with the same order of priority
        // as OnStartOpenLocation: a photo with a target, then a photo alone, then a position with
        // a target, then a position alone.
        if (iImage >= 0 && vecTarget.IsEmpty() == false)
        {
          AlvoZoNET.SetCurrentPanoramaImageIndexWithTarget(iImage, 0, Convert.ToDouble(vecTarget.X), Convert.ToDouble(vecTarget.Y), Convert.ToDouble(vecTarget.Z));
        }
        else if (iImage >= 0)
        {
          AlvoZoNET.SetCurrentPanoramaImageIndex(iImage, 0);
        }
        else if (vecPosition.IsEmpty() == false && vecTarget.IsEmpty() == false)
        {
          var vecPos = new Vector3d(Convert.ToDouble(vecPosition.X), Convert.ToDouble(vecPosition.Y), Convert.ToDouble(vecPosition.Z));
          var vecTgt = new Vector3d(Convert.ToDouble(vecTarget.X), Convert.ToDouble(vecTarget.Y), Convert.ToDouble(vecTarget.Z));
          var vecDir = vecTgt - vecPos;
          vecDir.Normalize();

          // Выйти из режима паноарамы
          if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
            AlvoZoNET.ExitPanoramaMode();

          AlvoZoNET.NavigateToPositionDirection(vecPos.X, vecPos.Y, vecPos.Z, vecDir.X, vecDir.Y, vecDir.Z, 3000);
        }
        else if (vecPosition.IsEmpty() == false)
        {
          // Выйти из режима паноарамы
          if (AlvoZoNET.GetCurrentPanoramaImageIndex() >= 0)
            AlvoZoNET.ExitPanoramaMode();

          AlvoZoNET.NavigateToPosition(Convert.ToDouble(vecPosition.X), Convert.ToDouble(vecPosition.Y), Convert.ToDouble(vecPosition.Z), 3000);
        }
      }
      catch (TaskCanceledException)
      {
      }
      catch (Exception ex) // Если ошибка, то выведем информацию
      {
        ILog log = LogManager.GetLogger(this.GetType());
        log.Error(ex.Message, ex); // Сообщение в лог

        TemplateMessageBox.ShowDialog(this, Properties.Resources.strError, ex, true);
      }
    }

    void OnScreenshotSaved(object sender, EventArgs<Exception> eventArgs)
    {
      this.BeginInvoke(new Action(() =>
      {
        // The handler removes itself on the first report, so each screenshot needs a new
        // subscription. The work is moved to the UI thread first because the event may be raised
        // on another thread.
        ScreenshotHelper.OperationFinished -= OnScreenshotSaved;

        if (eventArgs.Value == null) // Если не было ошибок - покажем сообщение
        {
          TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strSuccess, AlvoZo.Properties.Resources.strScreenshotFinished, SystemIcons.Information, MessageBoxButtons.OK);
          return;
        }

        // Если была ошибка - выведем и её тоже
        TemplateMessageBox.ShowDialog(this, AlvoZo.Properties.Resources.strError, eventArgs.Value, true);
      }));
    }

    /// <summary>
    /// Регистрирует инструмент, который создаётся при первом отображении его панели
    /// </summary>
    /// <typeparam name="TControl">Тип класса - наследника TemplateToolControl</typeparam>
    /// <param name="pnlDock">Панель содержит образец инструмента</param>
    /// <param name="key">Идентификатор инструмента</param>
    /// <param name="createControl">Делегат вызова конструктора TControl</param>
    /// <param name="item">Пункт меню открывающее окно с инструментом</param>
    /// <param name="bIsTool">Флаг, что инструмент требуется кэшировать в списке _listTools</param>
    /// <returns>Делегат создания экземпляра инструмента</returns>
    private Func<TemplateToolControl> CacheToolControl<TControl>(DockPanel pnlDock, ETool key, System.Func<TControl> createControl, BarButtonItem item, bool bIsTool) where TControl : TemplateToolControl
    {
      // The handler is attached here, but the tool itself is not built until the panel first
      // becomes visible. The returned delegate is what does the building, and it is called through
      // GetToolControl.
      pnlDock.VisibilityChanged += OnVisibilityChanged;

      return () =>
      {
        // This runs each time the delegate is called. Only tools with bIsTool set are added to
        // _listTools, which is used for broadcast messages.
        TControl inControl = createControl();
        inControl.Dock = DockStyle.Fill;
        inControl.DockPanel = pnlDock;
        if (item != null)
          item.Hint = inControl.Description;

        // Регистрация инструмента для широковещательной передачи...
        if (bIsTool == true)
          _listTools.Add(inControl);

        return inControl;
      };

      // При первом отображении панели поместим в неё инструмент
      void OnVisibilityChanged(object sender, VisibilityChangedEventArgs vis)
      {
        if (vis.Visibility == DockVisibility.Visible)
        {
          // The handler detaches itself before doing anything else. This makes sure the tool is
          // put into the panel only once, even if the panel is later hidden and shown again.
          pnlDock.VisibilityChanged -= OnVisibilityChanged;

          TemplateToolControl toolControl = this.GetToolControl(key, true, true);
          if (toolControl != null)
            pnlDock.ControlContainer.Controls.Add(toolControl);

          // These assignments are outside the null check above, so they expect GetToolControl to
          // have returned a control.
          pnlDock.Image = toolControl.SmallIcon;
          pnlDock.Text = toolControl.Caption;
          pnlDock.TabText = toolControl.Caption;
        }
      }
    }

    #endregion
  }
}
