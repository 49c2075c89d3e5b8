/*
 * Bundles a RoadConditionForm.Tab1, a StreetPart, a Color and a Location into one object whose
 * readonly fields are set once in the constructor.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using AlvoZo.XML.Tools;
using Shared.Geo.Common;

namespace AlvoZo.UI.Tools.RoadCondition {
	[ComVisible(false)]
	class OverlayTag {
		public readonly RoadConditionForm.Tab1 Tab1;
		public readonly StreetPart Part;
		public readonly Color Color;
		public readonly Location OriginalPosition;

		/// <summary>
		/// The JIT never inlines this constructor; it stores each argument as given, with no null
		/// or range checks.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OverlayTag(RoadConditionForm.Tab1 tab1, StreetPart part, Color color, Location originalPosition) {
            this.Tab1 = tab1;
			this.Part = part;
			this.Color = color;
	        this.OriginalPosition = originalPosition;
		}
	}
}
