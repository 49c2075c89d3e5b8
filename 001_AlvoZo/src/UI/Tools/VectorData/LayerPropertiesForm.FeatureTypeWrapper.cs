/*
 * Wraps an integer feature type for display in a list: ToString gets its text from
 * MeasurementForm.GetMeasurementTypeString, and Type keeps the raw value.
 */
using AlvoZo.UI.Tools.Measurement;
using Shared.UI.Forms;

namespace AlvoZo.UI.Tools.VectorData
{
	public partial class LayerPropertiesForm : TemplateDialogForm
	{
		private class FeatureTypeWrapper
		{
			private int type;

			public int Type
			{
				get
				{
					return type;
				}
				private set
				{
					type = value;
				}
			}

			public FeatureTypeWrapper(int iType)
			{
				Type = iType;
			}

			public override string ToString()
			{
				return MeasurementForm.GetMeasurementTypeString(Type);
			}
		}
	}
}
