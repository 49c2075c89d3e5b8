using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Shared.Core.Common;
using Shared.Formats.Panorama;
using SlimMath;

namespace AlvoZo.PANOProcess.Pointcloud.Reduction
{
	public partial class PanoramaReducer
	{
		#region Constructors

		/// <summary>
		/// A reducer that logs each removed panorama to <paramref name="strRemovedLog"/> and each
		/// removed chain to <paramref name="strRemovedChainsLog"/>, filters by the include/exclude
		/// lists of <paramref name="strInputfilesLog"/> where that file exists and by the region,
		/// and takes panoramas closer than <paramref name="fOverlapThreshold"/> as overlapping.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PanoramaReducer(string strRemovedLog, string strRemovedChainsLog, string strInputfilesLog, float fOverlapThreshold, IGeometry inputRegion, Func<bool> getRun)
		{
			_fsLog = new FileStream(strRemovedLog, FileMode.Create);
			_logWriter = new StreamWriter(_fsLog);
			_fsChainsLog = new FileStream(strRemovedChainsLog, FileMode.Create);
			_chainsLogWriter = new StreamWriter(_fsChainsLog);

			if (File.Exists(strInputfilesLog))
				_filter = new PanoramaReducer.PanoPicFilter(strInputfilesLog);

			_dicFilteredChains = new Dictionary<object, List<PictureMeta>>();
			_fOverlapThreshold = fOverlapThreshold;
			_inputRegion = inputRegion;
			_getRun = getRun;
		}

		#endregion

		private partial class PanoPic
		{
			/// <summary>
			/// Cell stride of <see cref="Index"/> in metres (the overlap search looks at the 3x3
			/// cells around a panorama in steps of this size).
			/// </summary>
			private const int CellStride = 10;

			/// <summary>
			/// A panorama following <paramref name="last"/> (null at the start of a segment), placed
			/// relative to <paramref name="origin"/>. Its grid cell is taken from
			/// <paramref name="dicIndex"/>, so that panoramas of one cell share one key.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public PanoPic(PanoramaReducer.PanoPic last, PictureMeta meta, Vector3d origin, Dictionary<Pair<int>, Pair<int>> dicIndex)
			{
				Last = last;
				Meta = meta;
				ClosePanos = new List<PanoramaReducer.PanoPic>();
				PositionModel = new Vector3((float)(meta.PositionX - origin.X), (float)(meta.PositionY - origin.Y), (float)(meta.PositionZ - origin.Z));

				var index = new Pair<int>((int)Math.Floor(PositionModel.X / CellStride) * CellStride, (int)Math.Floor(PositionModel.Y / CellStride) * CellStride);
				Pair<int> existing;
				if (dicIndex.TryGetValue(index, out existing))
					index = existing;
				else
					dicIndex.Add(index, index);
				Index = index;
			}
		}
	}
}
