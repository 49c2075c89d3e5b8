/*
 * Manages a machine-bound product licence. Init resolves the product id, collects hardware
 * fingerprints, and loads the cached Licence.dat; if that file is missing, it asks for a licence
 * using a code built from a ProxySettings.xml stored next to it. It then validates the licence and
 * starts a background loop that renews it. Requests are posted as JSON through ProxySettings, and
 * any licence received goes through ApplyLicence, which stores it, rewrites the file, re-runs
 * CheckLicenseStatus and raises LicenceHasChanged. Public checks call CheckIsInitialized first,
 * and _semLicence keeps file processing apart from renewal in the loop.
 */
using DevExpress.XtraEditors;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Shared.Assembly;
using Shared.Auth.XML;
using Shared.Core;
using Shared.License;
using Shared.License.Model;
using Shared.LicenseClient.XML;
using Shared.ProxyClient.XML;
using Shared.UI.Forms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Shared.LicenseClient.Client
{
  public class LicenseClientNew : ILicenseClient, IDisposable
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose()
    {
      // Disposing only cancels the token; the renewal loop stops at its next delay or
      // loop-condition check.
      ShutDown();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShutDown()
    {
      // Cancelling makes any pending Task.Delay in the loop throw OperationCanceledException,
      // which the loop swallows before its while condition sees the cancelled token and exits.
      _cancellationTokenSource.Cancel();
    }

    public bool InitializingComplete
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
      [MethodImpl(MethodImplOptions.NoInlining)] private set;
    }
    /// <summary>
    /// Null means Init has never run, so CheckIsInitialized throws. True means Init is in progress
    /// and callers wait. False means Init has finished.
    /// </summary>
    private bool? Initializing
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
      [MethodImpl(MethodImplOptions.NoInlining)] set;
    }
    public string ProductId
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
      [MethodImpl(MethodImplOptions.NoInlining)] private set;
    }


    /// <summary>
    /// If the service is offline, the last licence file is readable to display the id
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetLicenceId()
    {
      // _licenceId is passed by ref to BaseLicence.Deserialize in ProcessLicenseFile and
      // RequestLicence, and cleared by RemoveLicence.
      return Licence?.GetId() ?? _licenceId;
    }

    /// <summary>
    /// Shows the licence dialog over the owner; true when the licence changed while it was open,
    /// so that the caller can restart to apply it (written from 001's Help > Licence).
    /// </summary>
    public Task<bool> ShowLicenseControl(IWin32Window owner)
    {
      // The id is captured before the modal dialog so it can be compared with the id afterwards;
      // two null ids count as unchanged.
      string strLicenceId = GetLicenceId();
      using (var form = new Shared.LicenseClient.Forms.LicenseFormNew(this))
        form.ShowDialog(owner);
      // The dialog is modal, so the returned task is already completed when the caller receives
      // it.
      return Task.FromResult(GetLicenceId() != strLicenceId);
    }

    public BaseLicence Licence
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
      [MethodImpl(MethodImplOptions.NoInlining)] private set;
    }
    public LicenseState State
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
      [MethodImpl(MethodImplOptions.NoInlining)] private set;
    }
    public string StateInfo
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
      [MethodImpl(MethodImplOptions.NoInlining)] private set;
    }

    public IEnumerable<string> Features
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // Without a licence an empty list is returned, so callers can enumerate without a null
        // check.
        return Licence?.GetFeatures() ?? new List<string>();
      }
    }

    /// <summary>
    /// The path of the licence info for the product.
    /// </summary>
    private string LicenceFilePath
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // Trailing separators are trimmed so GetDirectoryName yields the parent of the settings
        // folder. For example, "C:\Data\Settings\" becomes "C:\Data", giving
        // "C:\Data\<ProductId>\Licence.dat". ProductId is set by Init, and Path.Combine throws on
        // a null segment, so this path is usable only after Init.
        return Path.Combine(Path.GetDirectoryName(Shared.Assembly.Paths.GlobalSettingsPath.TrimEnd('/', '\\')), ProductId, "Licence.dat");
      }
    }


    /// <summary>
    /// Instantiate the object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public LicenseClientNew()
    {
      // The token source exists from construction, so ShutDown works even if Init was never
      // called.
      _cancellationTokenSource = new CancellationTokenSource();

      // Initializing stays null here, so any check before Init throws instead of waiting.
      State = LicenseState.Invalid;
    }

    public Task InitAsyncTask
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get;
      [MethodImpl(MethodImplOptions.NoInlining)] private set;
    }


    /// <summary>
    /// Initializes the license client for the running assembly in a background task.
    /// </summary>
    /// <param name="logger"></param>
    /// <param name="strProductId">Specifies a product id if the calling assembly is not the correct one.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Task InitAsync(ILogger logger, string strProductId,
      System.Action cbServerNotReached = null,
      System.Action<BaseLicence> funcHasChanged = null, System.Action cbInitializeComplete = null)
    {
      // Init runs on the thread pool; its exceptions, such as a missing product id, surface
      // through the returned task.
      InitAsyncTask = Task.Run(() => Init(logger, strProductId, cbServerNotReached, funcHasChanged, cbInitializeComplete));

      return InitAsyncTask;
    }

    /// <summary>
    /// These public callbacks are overwritten by the Init parameters.
    /// </summary>
    public System.Action<BaseLicence> LicenceHasChanged;
    public System.Action ServerNotReached;
    public System.Action InitializeComplete;

    private ILogger _logger;
    /// <summary>
    /// The semaphore is created in Init, not in the constructor, so ProcessLicenseFile requires
    /// Init to have started first.
    /// </summary>
    private SemaphoreSlim _semLicence;
    private readonly CancellationTokenSource _cancellationTokenSource;
    private string _licenceId;
    /// <summary>
    /// Filled once by GenerateFingerprints and returned as the same list on every later call.
    /// </summary>
    private List<string> _lstFingerprints;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Init(ILogger logger, string strProductId,
      System.Action cbServerNotReached = null,
      System.Action<BaseLicence> funcHasChanged = null, System.Action cbInitializeComplete = null)
    {
      // With no product id given, the entry assembly's title is used instead.
      if (string.IsNullOrEmpty(strProductId)) { strProductId = Shared.Assembly.Paths.GetAssemblyTitle(System.Reflection.Assembly.GetEntryAssembly()); }
      if (string.IsNullOrEmpty(strProductId))
      {
        // the entry assembly should have an assembly title
        throw new NullReferenceException("The ProductId is not available via the assembly title. Please provide it by yourself.");
      }

      // Set before any work so concurrent callers of CheckIsInitialized wait rather than throw.
      Initializing = true;

      ProductId = strProductId;

      _logger = logger;
      _semLicence = new SemaphoreSlim(1);

      LicenceHasChanged = funcHasChanged;
      InitializeComplete = cbInitializeComplete;


      // Fills the fingerprint cache before the first request or status check reads it.
      GenerateFingerprints();

      // try reading the licence file for already known informations
      if (File.Exists(LicenceFilePath))
      {
        // The return value is ignored. ApplyLicence inside rewrites the file and updates State; on
        // a deserialization failure with a known id, State becomes BrokenFile.
        ProcessLicenseFile(LicenceFilePath);
      }
      else
      {
        // Autocreate licence file from ProxySettings
        var lastLic = Path.Combine(Path.GetDirectoryName(LicenceFilePath), nameof(ProxySettings) + ".xml");

        if (File.Exists(lastLic))
        {
          try
          {
            var x509 = new XmlAuthenticater("XMLParser") { };

            var compactLic = x509.LoadFile(lastLic, typeof(CompactLicense)) as CompactLicense;

            if (compactLic != null && compactLic.Product == ProductId)
            {
              var requestCode = compactLic.Product + "-" + compactLic.Fingerprint;

              RequestLicence(requestCode);
            }
          }
          catch (Exception)
          {
          }
        }


      }

      // Assigned only after the file step, so a failed request from the ProxySettings path above
      // does not call the cbServerNotReached passed here.
      ServerNotReached = cbServerNotReached;

      // CheckLicenseStatus sets RenewRequired only while a licence is held, so Licence is non-null
      // when renewal is tried here.
      if (!CheckLicenseStatus() && State == LicenseState.RenewRequired)
      {
        RenewLicence(Licence);
      }


      var cancellationToken = _cancellationTokenSource.Token;
      // The loop task is not stored or awaited; it ends only through the cancellation token.
      var task = Task.Run(async () =>
      {
        do
        {
          try
          {
            var lic = Licence;
            if (lic == null)
            {
              // With no licence, the loop just polls every 30 seconds until one appears.
              await Task.Delay(TimeSpan.FromSeconds(30), cancellationToken);
              continue;
            }

            var now = NodaTime.SystemClock.Instance.GetCurrentInstant();

            var start = lic.GetLicenceStartDate();
            var end = lic.GetLicenceEndDate();

            // Past the definition end date the loop only idles and never requests renewal.
            if (now > lic.GetDefinitionEndDate())
            {
              // wait 30 seconds before releasing from evaluation mode to give proper time-info
              await Task.Delay(TimeSpan.FromSeconds(30), cancellationToken);
              continue;
            }

            // wait until 80% of the licence time to renew it or force it by picking the earlier tick
            var spanTotal = now - start;
            var spanLeft = end - now;
            // This is the elapsed fraction |now-start| / (|now-start| + |end-now|). With start at
            // day 0, end at day 100 and now at day 50, it gives 0.5, which is below 0.8, so the
            // loop sleeps. At day 85 it gives 0.85 and renewal runs. Once now reaches end, renewal
            // also runs.
            if (Math.Abs(spanTotal.TotalMilliseconds) /
                (Math.Abs(spanTotal.TotalMilliseconds) + Math.Abs(spanLeft.TotalMilliseconds))
                < 0.8 &&
                now < end) // don't lock again if the licence has already expired
            {
              // Despite its name, this holds the full licence length, end minus start.
              var newLicenceStart = end - start;

              // This is the time until the 80% point. For the day-50 example it is 80 - 50 = 30
              // days. A non-positive value skips the delay and re-evaluates at once.
              var duration = (start.Plus(newLicenceStart * 0.8) - now);

              if (duration.TotalMilliseconds > 0)
              {
                await Task.Delay(duration.ToTimeSpan(), cancellationToken);
              }
            }
            else
            {

              // Takes the same semaphore as ProcessLicenseFile, so renewal and file processing
              // never overlap. Licence is re-read because it may have changed since lic was taken.
              await _semLicence.WaitAsync();
              try
              {
                if (Licence != null)
                {
                  RenewLicence(Licence);
                }
              }
              finally
              {
                _semLicence.Release();

                // The delay sits in finally, so every renewal attempt, successful or not, is
                // followed by 30 seconds of waiting. Cancellation during it lands in the catch
                // below.
                await Task.Delay(TimeSpan.FromSeconds(30), cancellationToken);
              }
            }
          }
          catch (OperationCanceledException)
          {
            // ignore
          }
          catch (Exception exception)
          {
            // Other errors are logged and the loop carries on with its next iteration.
            _logger?.LogError(exception, exception.Message);
          }
        } while (!cancellationToken.IsCancellationRequested);
      }, cancellationToken);

      // These flags are set while the loop runs on its own, which releases any thread spinning in
      // CheckIsInitialized.
      InitializingComplete = true;
      Initializing = false;

      // The callback runs on Init's thread, which is a thread-pool thread when InitAsync was used.
      InitializeComplete?.Invoke();
    }

    /// <summary>
    /// Processes a license file, decides if the data is valid, and notifies user.
    /// It also updates and caches the last received licence information.
    /// </summary>
    /// <param name="strLicenseFile"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool ProcessLicenseFile(string strLicenseFile)
    {
      // This blocking wait lets a background renewal finish before the file is read.
      _semLicence.Wait();

      try
      {
        BaseLicence temp;
        var result = false;
        if (File.Exists(strLicenseFile))
        {
          using (var fs = new FileStream(strLicenseFile, FileMode.Open, FileAccess.Read))
          {
            temp = BaseLicence.Deserialize(fs, ref _licenceId);
          }

          if (temp != null)
          {
            ApplyLicence(temp);

            // A reference comparison: true when the deserialized licence is the one now held.
            result = Licence == temp;
          }
          else if (!string.IsNullOrEmpty(_licenceId))
          {
            // Deserialization yielded no licence but an id was recovered. CheckLicenseStatus keeps
            // BrokenFile rather than Invalid while no licence is held.
            State = LicenseState.BrokenFile;
          }
        }

        // A missing file yields false and leaves State untouched.
        return result;
      }
      finally
      {
        _semLicence.Release();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CheckIsInitialized()
    {
      // skip check if the method is being called from Init or InitAsync
      var skipcheck = false;
      // The stack is skipped by one frame, which drops CheckIsInitialized itself. If Init (which
      // InitAsync runs on the thread pool) is found further up, the wait below is skipped, because
      // that call chain is the one performing initialization and waiting would block on itself.
      var stackTrace = new StackTrace(1, false);
      // GetMethod by name matches the single public Init and InitAsync overloads, and each stack
      // frame's method is compared with them.
      var thisMethod = typeof(LicenseClientNew).GetMethod(nameof(InitAsync), BindingFlags.Instance | BindingFlags.Public);
      var initMethod = typeof(LicenseClientNew).GetMethod(nameof(Init), BindingFlags.Instance | BindingFlags.Public);
      for (var i = 0; i < stackTrace.FrameCount; i++)
      {
        if (stackTrace.GetFrame(i).GetMethod() == thisMethod || stackTrace.GetFrame(i).GetMethod() == initMethod)
        {
          skipcheck = true;
          break;
        }
      }

      if (!skipcheck)
      {
        // Before any Init call there is nothing to wait for, so the misuse is reported.
        if (!Initializing.HasValue)
        {
          throw new Exception("Please invoke either `" + nameof(Init) + "` or `" + nameof(InitAsync) + "` before accessing the `" + nameof(LicenseClientNew) + "`.");
        }
        else
          while (Initializing.Value && !InitializingComplete) { Thread.Sleep(1); }
      }
    }

    /// <summary>
    /// Checks if given feature is superuser
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsSuperUser()
    {
      // Superuser is just a feature named "superuser" in the licence, checked without a message
      // box.
      return CheckFeature("superuser", false);
    }

    /// <summary>
    /// Checks the licence status.
    /// </summary>
    /// <param name="bShowErrorMessage">if showing a message box in case of a failure</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CheckLicenseStatus(bool bShowErrorMessage = false)
    {
      CheckIsInitialized();

      // Licence is read once so one check never mixes two licences if another thread replaces it.
      var lic = Licence;
      var bRet = lic != null;
      if (lic != null)
      {
        // Returns the cached list, so hardware changes after the first call are not seen.
        var alFingerprints = GenerateFingerprints();
        var alFingerprintsInLicence = lic.GetFingerprints();

        var now = NodaTime.SystemClock.Instance.GetCurrentInstant();
        var nowDt = now.InZone(NodaTime.DateTimeZoneProviders.Tzdb.GetSystemDefault()).ToDateTimeUnspecified();

        var bValidProductKey = lic.GetProduct() == ProductId;
        // Set equality in both directions, ignoring order and duplicates. One extra network
        // adapter adds an entry the licence lacks and the check fails, unless the licence lists
        // "IGNORE_FINGERPRINTS".
        var bHasCorrectFingerprints = (!alFingerprints.Except(alFingerprintsInLicence).Any() && !alFingerprintsInLicence.Except(alFingerprints).Any())
                                      || alFingerprintsInLicence.Contains("IGNORE_FINGERPRINTS");
        var bLicenceIsInItsTimeperiod = lic.GetLicenceEndDate() > now;
        // A licence is accepted from 10 minutes before its start date onward.
        var bLicenceIsAfterItsStartingTime = lic.GetLicenceStartDate() - NodaTime.Duration.FromMinutes(10) < now;
        var bLicenceIsActive = lic.GetIsActivated();
        var bValidLicence = bValidProductKey &&
                            bHasCorrectFingerprints &&
                            bLicenceIsInItsTimeperiod &&
                            bLicenceIsAfterItsStartingTime &&
                            bLicenceIsActive;

        if (!bValidLicence)
        {
          // Any failed condition marks the licence for renewal, which Init acts on right away.
          State = LicenseState.RenewRequired;
          bRet = false;
        }
        else
        {
          bRet = bValidLicence;
          var whichNow = nowDt;

          // check if the system date was set in the past
          if (File.Exists(LicenceFilePath))
          {
            var info = new FileInfo(LicenceFilePath);
            // The newer of creation and write time is taken. ApplyLicence rewrites the file right
            // before calling this check, so normally it is close to now.
            var written = info.CreationTime > info.LastWriteTime ? info.CreationTime : info.LastWriteTime;

            // compare newest datetime of file times and system time
            if (nowDt < written)
            {
              // difference bigger than 12 h?
              var span = written - nowDt;
              // If the file was written at 20:00 and the clock reads 06:00 the same day, the
              // 14-hour gap exceeds 12. The file time is then used as now for the definition-end
              // comparison below.
              if (span.TotalHours > 12)
              {
                whichNow = written;
              }
            }
          }

          // is the file broken
          if (lic.LastWrittenTimeStamp > now ||

              // possible hacking of dates
              lic.GetDefinitionEndDate() < now || whichNow > lic.GetDefinitionEndDateAsDateTime())
          {
            // A LastWrittenTimeStamp in the future, or a passed definition end by either clock,
            // marks the licence Expired even though the basic checks passed.
            State = LicenseState.Expired;
            bRet = false;
          }
        }
      }
      else if (State != LicenseState.BrokenFile)
      {
        State = LicenseState.Invalid;
      }

      if (bRet)
      {
        // Valid is set only when every check passed; otherwise State keeps the RenewRequired,
        // Expired, Invalid or BrokenFile chosen above.
        State = LicenseState.Valid;
      }

      if (!bRet && bShowErrorMessage)
      {
        // The warning has no owner window and only an OK button.
        TemplateMessageBox.ShowDialog(null,
          Shared.LicenseClient.Properties.Resources.strWarning,
          Shared.LicenseClient.Properties.Resources.strLicenseRequired, SystemIcons.Warning, MessageBoxButtons.OK, null, null, true);
      }

      return bRet;
    }

    /// <summary>
    /// Checks if the product is running in evaluation mode, meaning the fingerprint 
    /// is checked.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsEvaluating()
    {
      CheckIsInitialized();

      // No licence counts as evaluating.
      return Licence?.GetIsTrial() ?? true;
    }

    /// <summary>
    /// Gets the end of the evaluation period.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DateTime GetEvaluationPeriodEnd()
    {
      CheckIsInitialized();

      var lic = Licence;
      // Without a licence, DateTime's default value is returned rather than an end date.
      if (lic == null) { return default(DateTime); }

      var m = lic.GetDefinitionEndDate();
      // When GetDefinitionEndDate yields null, the period has no end and DateTime.MaxValue.Date is
      // returned.
      return m == null ? DateTime.MaxValue.Date : lic.GetDefinitionEndDateAsDateTime();
    }

    /// <summary>
    /// Checks a certain feature and optionally shows an error message.
    /// </summary>
    /// <param name="strFeature"></param>
    /// <param name="bShowErrorMessage">if showing a message box in case of a failure</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CheckFeature(string strFeature, bool bShowErrorMessage = false)
    {
      // Forwards to the params overload with a one-element array.
      return CheckFeature(bShowErrorMessage, strFeature);
    }

    /// <summary>
    /// Checks a certain feature and optionally shows an error message.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CheckFeature(bool bShowErrorMessage, params string[] arrFeatures)
    {
      CheckIsInitialized();

      // An empty array is rejected like a null one, with the parameter name "features".
      if (arrFeatures == null || arrFeatures.Length == 0) { throw new ArgumentNullException("features"); }

      var lic = Licence;
      if (lic == null) { return false; }

      // Each name is lowercased with the current culture before the licence is asked; any single
      // match is enough.
      var bRet = arrFeatures.Any(feature => lic.CheckFeature(feature.ToLower()));

      if (!bRet && bShowErrorMessage)
      {
        TemplateMessageBox.ShowDialog(null,
                Shared.LicenseClient.Properties.Resources.strWarning,
                string.Format(Shared.LicenseClient.Properties.Resources.strLicenseFeatureRequired, arrFeatures[0]),
                SystemIcons.Warning, MessageBoxButtons.OK, null, null, true);
      }

      return bRet;
    }

    /// <summary>
    /// Requests a licence using the provided code.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool RequestLicence(string licenceCode)
    {
      // The code goes to the licence service URL; a failed send invokes ServerNotReached.
      var request = CreateLicenceRequestFromCode(licenceCode);

      return SendLicenceRequestAndApplyOnSuccess(request);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool RequestTrialLicence()
    {
      // A trial request with no email or comment goes to the trial service URL.
      var request = CreateTrialLicenceRequest();

      return SendLicenceRequestAndApplyOnSuccess(request);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool SendLicenceRequestAndApplyOnSuccess(ILicenceRequest licenceRequest, bool bCallServerNotReachedCb = true)
    {
      // Send licence request to cloud service to apply the licence to this instance.
      if (!RequestLicence(licenceRequest, out var licence))
      {
        // Every caller in this class uses the default, so any failed send notifies
        // ServerNotReached.
        if (bCallServerNotReachedCb) { ServerNotReached?.Invoke(); }
        return false;
      }

      // True is returned whenever the service answered, even without a licence. A null licence
      // with a known id marks BrokenFile; with no id, the current licence stays as it is.
      if (licence != null)
      {
        ApplyLicence(licence);
      }
      else if (!string.IsNullOrEmpty(_licenceId))
      {
        State = LicenseState.BrokenFile;
      }

      return true;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool RenewLicence(Shared.License.Model.BaseLicence licence)
    {
      // The licence must be non-null, since its id is read directly.
      return RenewLicence(licence.GetId());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool RenewLicence(string licenceId)
    {
      var request = CreateLicenceRequestFromId(licenceId);

      return SendLicenceRequestAndApplyOnSuccess(request);
    }

    /// <summary>
    /// Removes the whole licence file and informations.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveLicence()
    {
      // The file is deleted first so the old licence is not read back on the next Init.
      if (File.Exists(LicenceFilePath))
      {
        CoreTools.SafeDeleteFile(LicenceFilePath, false);
      }

      _licenceId = null;
      // Clearing through ApplyLicence sets State to Invalid and raises LicenceHasChanged with
      // null.
      ApplyLicence(null);
    }

    /// <summary>
    /// Applies the given license to this instance and persists it to the filesystem.
    /// </summary>
    /// <param name="licence"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplyLicence(BaseLicence licence)
    {
      try
      {
        // The early return still runs the finally block, so listeners hear about the removal.
        if (licence == null)
        {
          Licence = null;
          State = LicenseState.Invalid;
          return;
        }

        Licence = licence;

        // The stamp is set before serializing, so the file carries its write time; a stamp later
        // than the current time makes CheckLicenseStatus report Expired.
        Licence.LastWrittenTimeStamp = NodaTime.SystemClock.Instance.GetCurrentInstant();

        var path = Path.GetDirectoryName(LicenceFilePath);
        if (!Directory.Exists(path)) { Directory.CreateDirectory(path); }

        // FileMode.Create overwrites any previous licence file.
        using (var fs = new FileStream(LicenceFilePath, FileMode.Create, FileAccess.Write))
        {
          BaseLicence.Serialize(Licence, fs);
        }

        // Re-evaluates State for the new licence; the boolean result is discarded.
        CheckLicenseStatus();
      }
      finally
      {
        try
        {
          // Runs even when writing the file throws. That exception still propagates after the
          // callback.
          LicenceHasChanged?.Invoke(Licence);
        }
        catch (Exception eError)
        {
          if (Debugger.IsAttached) Debugger.Break();
          // Callback exceptions are logged, not rethrown, so a faulty listener cannot break
          // applying a licence.
          _logger?.LogError(eError, eError.Message);
        }
      }
    }







    /// <summary>
    /// Generates the fingerprints
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<string> GenerateFingerprints()
    {
      // Later calls return this same list instance, which requests then share as their
      // Fingerprints.
      if (_lstFingerprints != null) { return _lstFingerprints; }

      _lstFingerprints = new List<string>();
      _lstFingerprints.Add("CPU-ID: " + Fingerprint.CpuId());
      _lstFingerprints.Add("BIOS-ID: " + Fingerprint.BiosId_NoVersion());
      _lstFingerprints.Add("MAINBOARD-ID: " + Fingerprint.BaseId());

      var arrVideochips = Fingerprint.VideoIds();
      // Indexed entries look like "CONTROLLER-ID 0: value". They must match the licence's strings
      // exactly, because CheckLicenseStatus compares whole strings.
      for (var i = 0; i < arrVideochips.Length; i++) { _lstFingerprints.Add("CONTROLLER-ID "+i+": " + arrVideochips[i]); }

      var arrMacAdress = Fingerprint.MacIds_onlyPhysical();
      for (var i = 0; i < arrMacAdress.Length; i++) { _lstFingerprints.Add("MAC-ID " + i + ": " + arrMacAdress[i]); }

      var arrPhysicalMedia = Fingerprint.DiskIds();
      // This label has no space before the index, giving "PHYSICAL-MEDIA-ID0: value".
      for (var i = 0; i < arrPhysicalMedia.Length; i++) { _lstFingerprints.Add("PHYSICAL-MEDIA-ID" + i + ": " + arrPhysicalMedia[i]); }

      _lstFingerprints.Add($"VM: {Fingerprint.IsVirtualMachine()}");
      return _lstFingerprints;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public LicenceRequest CreateLicenceRequestFromCode(string strLicenceCode)
    {
      // A code request asks the service for a new licence.
      var request = new LicenceRequest
      {
        LicenceCode = strLicenceCode
      };

      FillLicenceRequestWithDetails(request);
      return request;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public LicenceRequest CreateLicenceRequestFromId(string strLicenceId)
    {
      // An id request renews an existing licence; the renewal loop and Init use it.
      var request = new LicenceRequest
      {
        ExistingLicenceId = strLicenceId
      };

      FillLicenceRequestWithDetails(request);
      return request;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TrialLicenceRequest CreateTrialLicenceRequest()
    {
      var request = new TrialLicenceRequest();

      FillLicenceRequestWithDetails(request);
      return request;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TrialLicenceRequest CreateTrialLicenceRequest(string email, string comment)
    {
      var request = new TrialLicenceRequest
      {
        Email = email,
        Comment = comment
      };

      FillLicenceRequestWithDetails(request);
      return request;
    }

    /// <summary>
    /// Fills the request with details needed from all kind of requests.
    /// </summary>
    /// <param name="r"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FillLicenceRequestWithDetails(ILicenceRequest r)
    {
      // Every request type carries the same machine, product and environment details, filled here
      // after the type-specific fields.
      r.Fingerprints = GenerateFingerprints();
      r.SupportedLicenceTypes = BaseLicence.AvailableLicenceTypes();
      r.Product = ProductId;
      // The version comes from the entry assembly, not from this library.
      r.ProductVersion = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
      r.Details = new List<string>();
      r.Details.Add("OSPlatform: " + CoreTools.OSPlatform);
      r.Details.Add("OSDescription: " + CoreTools.OSDescription);
      r.Details.Add("OSArchitecture: " + CoreTools.OSArchitecture);
      r.Details.Add("ProcessArchitecture: " + CoreTools.ProcessArchitecture);
      r.Details.Add($"ProcessorCount: {Environment.ProcessorCount}");
      r.Details.Add("Framework: " + CoreTools.FrameworkDescription);
      r.Details.Add("Culture: " + CultureInfo.CurrentCulture.Name + " - " + CultureInfo.CurrentCulture.EnglishName);
    }


    /// <summary>
    /// Communicates with the licensing service and receives licence file.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [SuppressMessage("ReSharper", "SwitchStatementMissingSomeEnumCasesNoDefault")]
    private bool RequestLicence(ILicenceRequest msg, out BaseLicence licence)
    {
      licence = null;

      try
      {
        string strUrl;
        // The service URL depends on the request type. A null or unknown type returns false
        // without sending, which makes the caller invoke ServerNotReached.
        switch (msg)
        {
          case TrialLicenceRequest _:
            strUrl = Shared.LicenseClient.Properties.Settings.Default.TrialLicenceServiceUrl;
            break;
          case LicenceRequest _:
            strUrl = Shared.LicenseClient.Properties.Settings.Default.LicenceServiceUrl;
            break;
          case null:
            {
              if (Debugger.IsAttached) Debugger.Break();

              return false;
            }
          default:
            {
              if (Debugger.IsAttached) Debugger.Break();

              var modelString = $"Request model {msg} is not supported";
              _logger?.LogError(modelString);
              return false;
            }
        }

        var webRequest = (HttpWebRequest)ProxySettings.GetInstance().GetWebRequest(strUrl);
        webRequest.SendChunked = false;
        // A 30-second timeout bounds each request; the whole body is written at once rather than
        // chunked.
        webRequest.Timeout = 30000;

        // Specify HTTP method of request.
        webRequest.Method = "POST";

        webRequest.ContentType = "application/json";

        // The request is serialized with the licence serializer settings, so the service receives
        // the same type conventions used for licence files.
        var requestJsonCode = JsonConvert.SerializeObject(msg, BaseLicence.GetSerializerSettings());

        // Write content to the request
        using (var stream = webRequest.GetRequestStream())
        using (var writer = new StreamWriter(stream))
        {
          writer.Write(requestJsonCode);
        }

        // Network and HTTP errors thrown here reach the outer catch, which logs them and returns
        // false.
        var webResponse = webRequest.GetResponse();

        var httpResponse = webResponse as HttpWebResponse;
        // StateInfo records the last response status for display.
        StateInfo = "Find available licences: " + httpResponse?.StatusCode;

        var strId = "";
        try
        {
          strId = webResponse.Headers.Get("x-amz-apigw-id");
          if (!string.IsNullOrEmpty(strId))
          {
            StateInfo = "Find available licences: " + httpResponse.StatusCode + " ID: " + strId;
            // When this response header is present, the call returns true at once without reading
            // a licence, so licence stays null.
            return true;
          }
        }
        catch (Exception)
        {
        }

        // Statuses other than OK, NoContent and BadRequest count as unreachable.
        if (httpResponse == null || 
            (httpResponse.StatusCode != HttpStatusCode.OK &&
            httpResponse.StatusCode != HttpStatusCode.NoContent &&
            httpResponse.StatusCode != HttpStatusCode.BadRequest)) // bad request returns stream with message
        {
          return false;
        }

        using (Stream licenceXmlDataStream = new MemoryStream())
        {
          try
          {
            using (var memstream = webResponse.GetResponseStream())
            {
              if (memstream != null)
              {
                // responsestream to xmlstream
                CoreTools.CopyStream(memstream, licenceXmlDataStream);
                // Rewinding is needed because the copy left the position at the end of the buffer.
                licenceXmlDataStream.Position = 0;
                // Deserialization also updates _licenceId by ref, even when no licence comes back.
                licence = BaseLicence.Deserialize(licenceXmlDataStream, ref _licenceId);
              }
            }
          }
          catch (Exception exc)
          {
            if (Debugger.IsAttached) Debugger.Break();
            StateInfo = "Find available licences: " + httpResponse.StatusCode + " ID: " + strId;
            // A body that fails to parse is logged, yet the call still returns true with licence
            // null.
            _logger?.LogError(exc, exc.Message);
          }
        }

        return true;
      }
      catch (Exception exc)
      {
        if (Debugger.IsAttached) Debugger.Break();
        _logger?.LogError(exc, exc.Message);
        return false;
      }
    }

    public BaseLicence TemporaryLicense { get; private set; }
    /// <summary>
    /// The licence text is wrapped in a UTF-8 stream without a byte order mark. Deserialize's id
    /// output goes to a local, so _licenceId is left alone.
    /// </summary>
    public bool SetTemporaryLicense(string license)
    {
      var result = false;
      try
      {
        using (var ms = new MemoryStream())
        {
          // leaveOpen keeps the memory stream usable after the writer is disposed and flushed.
          using (var sw = new StreamWriter(ms, new UTF8Encoding(false), 1024, true))
          {
            sw.Write(license);
          }
          ms.Position = 0;
          string strTemp = null;
          TemporaryLicense = BaseLicence.Deserialize(ms, ref strTemp);
        }
        // The result is the outcome of CheckLicenseStatus; any exception clears TemporaryLicense
        // and returns false.
        result = CheckLicenseStatus();
      }
      catch (Exception)
      {
        if (Debugger.IsAttached) Debugger.Break();
        TemporaryLicense = null;
      }
      return result;
    }

    public void ClearTemporaryLicense()
    {
      // Only the temporary licence is dropped; Licence and State are not changed.
      TemporaryLicense = null;
    }
  }
}
