/*
 * Nested helpers for the import dialog: three sealed classes each hold an ImportTextLayerForm and
 * the arguments of one call to it, so that call can be made later through a parameterless Invoke.
 * EncodingWrapper holds an Encoding and gives it a readable ToString.
 */
using Shared.Core.Extensions;
using Shared.UI.Forms;
using Shared.Core.Common;
using System.Text;

namespace AlvoZo.UI.Tools.VectorData {
    public partial class ImportTextLayerForm : TemplateDialogForm {
        /// <summary>
        /// Invoke passes StrText to the form's AppendToLog; both fields must be set before calling
        /// it.
        /// </summary>
        private sealed class AppendToLogState {
            public ImportTextLayerForm ImportTextLayerForm;

            public string StrText;

            internal void Invoke() => ImportTextLayerForm.AppendToLog(StrText);
        }

        /// <summary>
        /// Invoke forwards BRes to OnImportDone on the stored form.
        /// </summary>
        private sealed class ImportDoneState {
            public ImportTextLayerForm ImportTextLayerForm;

            public bool BRes;

            internal void Invoke() => ImportTextLayerForm.OnImportDone(BRes);
        }

        /// <summary>
        /// Invoke replays a conversion-error event, passing the stored sender and arguments to
        /// OnConversionError.
        /// </summary>
        private sealed class ConversionErrorState {
            public ImportTextLayerForm ImportTextLayerForm;

            public object Sender;

            public EventArgs<string> E;

            internal void Invoke() => ImportTextLayerForm.OnConversionError(Sender, E);
        }

        /// <summary>
        /// Wraps an Encoding so that its text can be shown, for example as a list item, while the
        /// Encoding itself stays reachable.
        /// </summary>
        public class EncodingWrapper {
            private Encoding _Encoding;

            public Encoding Encoding {
                get => _Encoding;
                private set => _Encoding = value;
            }

            public EncodingWrapper(Encoding enc) {
                Encoding = enc;
            }

            /// <summary>
            /// Joins the encoding name, its code page and its Windows code page, with the string
            /// from 0x2D001.ConstStrU2A() between each pair.
            /// </summary>
            public override string ToString() =>
                Encoding.EncodingName + 0x2D001.ConstStrU2A() + Encoding.CodePage.ToString() + 0x2D001.ConstStrU2A() +
                Encoding.WindowsCodePage.ToString();
        }

    }
}
