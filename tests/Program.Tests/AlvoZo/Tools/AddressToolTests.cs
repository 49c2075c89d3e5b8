/*
 * Drives the address tool against a local geocoding server whose URL replaces both search
 * endpoints, pumping the message loop until the form raises SearchFinished. One test loads an
 * empty model with SRID 25832 into the engine and checks that going to the single result puts the
 * camera at that result's position in EPSG:25832. The other checks that a query holding an
 * ampersand returns only the place whose name contains the whole query.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using AlvoZo.UI.Tools.Address;
using MapServers;
using Shared.Geo.Common;
using Xunit;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The address tool over the geocoding stand-in (stubs/servers/MapServers).</summary>
    [Collection("WinForms")]
    public class AddressToolTests
    {
        /// <summary>The engine stand-in's own setter of the loaded model's SRID.</summary>
        [DllImport("AlvoZo.Interop.dll")]
        private static extern void SetModelSrid(int iSrid);

        [Fact]
        public void AddressFoundThroughTheGeocoderMovesTheViewThere()
        {
            // The empty temporary file serves as the model path. It is deleted after the server
            // and host are disposed.
            string strModel = Path.GetTempFileName();
            using (var server = new GeocodingServer())
            using (var host = new Form())
            {
                server.Start();
                // Both the primary and the alternate search URL point at the local server, so no
                // search leaves the machine.
                AddressSearchService.NominatimUrl = AddressSearchService.NominatimOtherUrl = server.BaseUrl + "nominatim/v1/search";
                global::AlvoZo.NET.AlvoZoNET.Initialize(IntPtr.Zero, IntPtr.Zero);
                // The SRID set here is the target of the transformation used for the expected
                // position below.
                SetModelSrid(25832);
                Assert.True(global::AlvoZo.NET.AlvoZoNET.LoadModelAsync(strModel).Wait(5000));

                var form = new AddressForm { Dock = DockStyle.Fill };
                host.Controls.Add(form);
                host.Show();
                bool bFinished = false;
                form.SearchFinished += (s, e) => bFinished = true;
                form.Search("Marienplatz München");
                DateTime end = DateTime.Now.AddSeconds(20);
                // Messages are pumped every 20 ms, so work posted back to the UI thread can run,
                // until SearchFinished fires or 20 seconds pass. On a timeout the assertions below
                // fail instead of the test hanging.
                while (!bFinished && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }

                Assert.Single(form.Results);
                form.GoTo(form.Results[0]);

                // Marienplatz in UTM 32N
                var expected = CoordinateTransformationService.GetTransformation(4326, 25832).Transform(11.575382, 48.137154);
                Assert.Equal(expected.X, global::AlvoZo.NET.AlvoZoNET.GetCameraPositionX(0), 3);
                Assert.Equal(expected.Y, global::AlvoZo.NET.AlvoZoNET.GetCameraPositionY(0), 3);
                // The easting range shows the expected value really is a UTM zone 32 coordinate
                // and not the unchanged longitude.
                Assert.InRange(expected.X, 691000, 692500);
            }
            File.Delete(strModel);
        }

        [Fact]
        public void AnAddressWithAnAmpersandIsSearchedAsAWhole()
        {
            var places = new[]
            {
                new GeocodingServer.Place { Name = "Müller & Söhne, Hauptstraße 5, Bern", Latitude = 46.95, Longitude = 7.44 },
                new GeocodingServer.Place { Name = "Müller Bau, Bahnhofstraße 2, Bern", Latitude = 46.94, Longitude = 7.43 }
            };
            // The server knows only these two places, and both names start with "Müller". A single
            // result therefore shows that the text after '&' took part in the search.
            using (var server = new GeocodingServer(0, places))
            using (var host = new Form())
            {
                server.Start();
                AddressSearchService.NominatimUrl = AddressSearchService.NominatimOtherUrl = server.BaseUrl + "nominatim/v1/search";
                var form = new AddressForm { Dock = DockStyle.Fill };
                host.Controls.Add(form);
                host.Show();
                bool bFinished = false;
                form.SearchFinished += (s, e) => bFinished = true;
                form.Search("Müller & Söhne");
                DateTime end = DateTime.Now.AddSeconds(20);
                while (!bFinished && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }

                Assert.Equal("Müller & Söhne, Hauptstraße 5, Bern", Assert.Single(form.Results).ToString());
            }
        }
    }
}
