using System;
using System.Reflection;
using AlvoZo.UI.Tools.Measurement;
using DevExpress.XtraEditors;
using Xunit;

namespace Program.Tests.AlvoZo.Tools
{
    /// <summary>The measurement tool's dialogs over the engine's measurements.</summary>
    [Collection("WinForms")]
    public class MeasurementToolTests
    {
        private static T Field<T>(object form, string strName)
        {
            return (T)form.GetType().GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void AMeasurementIsShownAsWkt()
        {
            Assert.Equal(1, global::AlvoZo.NET.AlvoZoNET.Initialize(IntPtr.Zero, IntPtr.Zero));
            int iIndex = global::AlvoZo.NET.AlvoZoNET.RestoreMeasurement(global::AlvoZo.NET.AlvoZoNET.MT_DISTANCE, "Wkt", "10 20 1.5 13 24 2.5", 0, 0, 0);
            Assert.True(iIndex >= 0);
            using (var form = new WktDisplayForm(iIndex, "Wkt"))
            {
                Field<CheckEdit>(form, "_rbLineString2D").Checked = true;
                Assert.Equal("LINESTRING (10 20, 13 24)", Field<MemoEdit>(form, "_memoWkt").Text);
            }
        }
    }
}
