/*
 * Checks that the configuration dialog, opened over a freshly built settings object, closes
 * without an unhandled UI exception and writes back only what the user changed. The test puts its
 * own settings object into the private static _instance field of AlvoZoSettings and its own
 * licence client into the program's LicenseClient property. It also captures
 * Application.ThreadException into a local. The finally block undoes all three, so later tests in
 * the WinForms collection start without them.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlvoZo.UI.Forms;
using AlvoZo.XML.Applications;
using AlvoZo.XML.Projects;
using Shared.LicenseClient.Client;
using Xunit;

namespace Program.Tests.AlvoZo
{
    /// <summary>Settings > Configuration... (ConfigurationForm) on a first run's settings.</summary>
    [Collection("WinForms")]
    public class ConfigurationFormTests
    {
        [Fact]
        public void TheDialogClosesOnDefaultSettingsAndTakesWhatWasPicked()
        {
            FieldInfo instance = typeof(AlvoZoSettings).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic);
            var settings = new AlvoZoSettings();
            var client = new LicenseClientNew();
            Exception error = null;
            ThreadExceptionEventHandler handler = (s, e) => error = e.Exception;
            Application.ThreadException += handler;
            try
            {
                client.Init(null, "ConfigTest");
                typeof(ConfigurationForm).Assembly.GetType("AlvoZo.Program").GetProperty("LicenseClient", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, client);
                instance.SetValue(null, settings);
                // The first-run type values are kept so the assertions below can show that the
                // dialog left them untouched.
                int iObjectType = settings.CreateObjectType, iFeatureType = settings.CreateFeatureType;

                using (var form = new ConfigurationForm(null))
                {
                    form.Show();
                    // the user picks an object position; object and feature type stay as the first run has them
                    ((ComboBox)typeof(ConfigurationForm).GetField("_comboObjectPosition", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form))
                        .SelectedItem = AlvoZoProject.ObjectInsertMode.CameraView;
                    // A form opened with Show rather than ShowDialog is disposed by Close, which
                    // the IsDisposed assertion relies on.
                    form.Close();

                    Assert.Null(error);
                    Assert.True(form.IsDisposed);
                }
                Assert.Equal(AlvoZoProject.ObjectInsertMode.CameraView, settings.CreateObjectPosition);
                Assert.Equal(iObjectType, settings.CreateObjectType);
                Assert.Equal(iFeatureType, settings.CreateFeatureType);
            }
            finally
            {
                Application.ThreadException -= handler;
                // Clears the static field so later tests don't share this test's settings object.
                instance.SetValue(null, null);
                client.ShutDown();
            }
        }
    }
}
