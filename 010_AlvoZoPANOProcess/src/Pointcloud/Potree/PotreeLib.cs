namespace AlvoZo.PANOProcess.Pointcloud.Potree
{
	internal partial class PotreeLib
	{
		/// <summary>
		/// Starts a native Potree converter writing the page <paramref name="pageName"/> into
		/// <paramref name="outDir"/> for the given bounding box and channels.
		/// </summary>
		public PotreeLib(string outDir, string pageName, BoundingBox boundingBox, float spacing, int level, bool append,
		                 bool outputColor, bool outputIntensity, bool outputNormal, bool outputClassification, bool outputTimestamp, bool outputToFile)
		{
			converter = Init(outDir, pageName, spacing, level, append, boundingBox.ToArray(),
			                 outputColor, outputIntensity, outputNormal, outputClassification, outputTimestamp, outputToFile);
		}
	}
}
