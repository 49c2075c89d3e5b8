/*
 * Tests of the static AlvoZoNET wrapper. Each test calls Initialize first, then checks one call:
 * model loading, screenshot events, measurements, boxes, cylinder fitting or profile bounds.
 * Because all tests share one static engine, event handlers are removed in finally blocks.
 * Categories use fresh GUIDs so results from one test never mix with another's.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using AlvoZo.NET;
using Xunit;

namespace Program.Tests.AlvoZoNET
{
    /// <summary>The engine wrapper of 019 over the native engine's stand-in (stubs/AlvoZo.Interop).</summary>
    public class AlvoZoNETTests
    {
        /// <summary>
        /// Initialize with two zero pointers must return 1. Every test calls it because test order
        /// is not fixed.
        /// </summary>
        private static void Initialize()
        {
            Assert.Equal(1, global::AlvoZo.NET.AlvoZoNET.Initialize(IntPtr.Zero, IntPtr.Zero));
        }

        [Fact]
        public void InitializeRaisesInitializationComplete()
        {
            int iRaised = 0;
            // This counts raises; exactly one must occur during the single Initialize call.
            SimpleVoidCallback handler = () => iRaised++;
            global::AlvoZo.NET.AlvoZoNET.InitializationComplete += handler;
            try
            {
                Initialize();
            }
            finally
            {
                // Removing the handler from the static event keeps later tests from incrementing a
                // stale counter.
                global::AlvoZo.NET.AlvoZoNET.InitializationComplete -= handler;
            }
            Assert.Equal(1, iRaised);
            Assert.True(global::AlvoZo.NET.AlvoZoNET.IsInitialized);
        }

        [Fact]
        public void LoadModelAsyncEndsWithTheModelCallbacks()
        {
            Initialize();
            // GetTempFileName creates an empty file, so this path exists and the load can succeed.
            string strModel = Path.GetTempFileName();
            try
            {
                Task loaded = global::AlvoZo.NET.AlvoZoNET.LoadModelAsync(strModel);
                // Wait returns false if the task has not finished within 5000 ms.
                Assert.True(loaded.Wait(5000));
                Assert.Equal(TaskStatus.RanToCompletion, loaded.Status);

                // For a missing file the status is read at once, without waiting, so the returned
                // task must already be Canceled.
                Task failed = global::AlvoZo.NET.AlvoZoNET.LoadModelAsync(strModel + ".missing");
                Assert.Equal(TaskStatus.Canceled, failed.Status);
            }
            finally
            {
                File.Delete(strModel);
            }
        }

        [Fact]
        public void ScreenshotSavedReachesSubscribersWithItsState()
        {
            Initialize();
            string strFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bmp");
            // Starting at -1 separates "event never raised" from any state value the event passes.
            int iState = -1;
            SimpleBoolCallback handler = b => iState = b;
            global::AlvoZo.NET.AlvoZoNET.ScreenshotSaved += handler;
            try
            {
                global::AlvoZo.NET.AlvoZoNET.SaveScreenshot(strFile, 4, 2, 0);
            }
            finally
            {
                global::AlvoZo.NET.AlvoZoNET.ScreenshotSaved -= handler;
                File.Delete(strFile);
            }
            Assert.Equal(1, iState);
        }

        [Fact]
        public void RestoreMeasurementPassesItsPointsAsDoubles()
        {
            Initialize();
            string strCategory = Guid.NewGuid().ToString();
            // The six numbers form two xyz points, (1.5, 2, 3) and (4, 5, 6.25). That gives a
            // count of 2, an X of 1.5 for point 0 and a Z of 6.25 for point 1.
            int iIndex = global::AlvoZo.NET.AlvoZoNET.RestoreMeasurement(5, strCategory, "1.5 2 3 4 5 6.25", 0, 0, 0);

            Assert.Equal(2, global::AlvoZo.NET.AlvoZoNET.GetMeasurementPointCount(iIndex, strCategory));
            Assert.Equal(1.5, global::AlvoZo.NET.AlvoZoNET.GetMeasurementPointX(iIndex, strCategory, 0));
            Assert.Equal(6.25, global::AlvoZo.NET.AlvoZoNET.GetMeasurementPointZ(iIndex, strCategory, 1));
        }

        [Fact]
        public void CreateExtrudedPolygonBoxPassesItsPoints()
        {
            Initialize();
            string strCategory = Guid.NewGuid().ToString();
            // The string holds two points, (0, 0, 0) and (2, 4, 6.5). The asserts expect position
            // X to be their x midpoint, 1, and dimension Z their z difference, 6.5.
            int iBox = global::AlvoZo.NET.AlvoZoNET.CreateExtrudedPolygonBox("0 0 0 2 4 6.5", strCategory);

            Assert.Equal(1.0, global::AlvoZo.NET.AlvoZoNET.GetBoxPositionX(iBox, strCategory));
            Assert.Equal(6.5f, global::AlvoZo.NET.AlvoZoNET.GetBoxDimensionZ(iBox, strCategory));
        }

        [Fact]
        public void FindCylinderCopiesTheCoefficientsBack()
        {
            Initialize();
            // FindCylinder writes its results into this ten-element array.
            double[] adCylinder = new double[10];

            Assert.Equal(1, global::AlvoZo.NET.AlvoZoNET.FindCylinder(10, 20, 30, 0.25f, 0.5f, 0.01f, adCylinder));
            // Index 6 must hold the fourth argument, 0.25, and indices 7 to 9 must hold the first
            // three, 10, 20 and 30.
            Assert.Equal(0.25, adCylinder[6]);
            Assert.Equal(new double[] { 10, 20, 30 }, new[] { adCylinder[7], adCylinder[8], adCylinder[9] });
        }

        [Fact]
        public void GetProfileBoundsReadsEightValuesOnlyInProfileMode()
        {
            Initialize();
            // Leaving profile mode first makes the null check independent of what earlier tests
            // left behind.
            global::AlvoZo.NET.AlvoZoNET.ExitProfileMode();
            Assert.Null(global::AlvoZo.NET.AlvoZoNET.GetProfileBounds());

            // The points (0, 0, 0) and (2, 1, 0) should give four xy corners as eight values:
            // (0,0), (2,0), (2,1) and (0,1).
            global::AlvoZo.NET.AlvoZoNET.EnterProfileMode("0 0 0 2 1 0");
            Assert.Equal(new double[] { 0, 0, 2, 0, 2, 1, 0, 1 }, global::AlvoZo.NET.AlvoZoNET.GetProfileBounds());
            // the engine is shared by the tests that follow: it leaves profile mode again
            global::AlvoZo.NET.AlvoZoNET.ExitProfileMode();
        }
    }
}
