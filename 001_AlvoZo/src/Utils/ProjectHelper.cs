/*
 * Builds the area a loaded model covers and handles saving, restoring and zipping projects.
 * GetModelRegion returns SRID 3857 geometry: either lines traced through the recorded panorama
 * positions, or the model's bounding rectangle when the model has no panorama metadata.
 * GetModelRegionWkt turns that geometry into text, and SaveAs stores the text on the project when
 * it has no region yet. Backup and GetProjectSize share GetBackupExcludeDirectories, which reads
 * the saved project file to find data folders left out of backups. SaveAs gathers each tool
 * window's settings before writing, and Restore hands the stored settings back to the windows by
 * class name.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using GeoAPI.Geometries;

using NetTopologySuite.Geometries;

using AlvoZo.NET;
using AlvoZo.XML;
using AlvoZo.XML.Tools;
using AlvoZo.XML.Projects;

using Shared.Core;
using Shared.Geo.Common;

using AlvoZo.UI.Tools;

namespace AlvoZo.Utils
{
	public class ProjectHelper : global::AlvoZo.XML.Projects.AlvoZoProject
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ProjectHelper()
		{
		}

		/// <summary>
		/// Returns null when no model is loaded, when the metadata export reports failure, or when
		/// any step throws; otherwise it returns a MultiLineString or a Polygon tagged with SRID
		/// 3857.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IGeometry GetModelRegion()
		{
			try
			{

				if (AlvoZoNET.IsModelLoaded() > 0)
				{
					// Built from 3857 to the model SRID, so every later use calls GetInverse to
					// move model coordinates into 3857.
					CoordinateTransformation transformation = CoordinateTransformationService.GetTransformation(3857, AlvoZoNET.GetModelSrid());

					if (AlvoZoNET.HasFeature((int)AlvoZoFeatures.PANORAMA_METADATA) > 0)
					{
						IMultiLineString realRegion = MultiLineString.Empty;

						// Path.GetTempFileName creates an empty file in the system temp folder;
						// only its name is reused here, under GlobalTempPath, and any file already
						// there is removed first.
						string strTempFile = Path.Combine(PathHelper.GlobalTempPath, Path.GetFileName(Path.GetTempFileName()));
						if (File.Exists(strTempFile)) File.Delete(strTempFile);
						if (AlvoZoNET.SavePanoramaMetadataToText(strTempFile) > 0)
						{
							List<LineString> listLines = new List<LineString>();

							List<Coordinate> listCoords = new List<Coordinate>();
							using (StreamReader sr = new StreamReader(strTempFile))
							{
								while (true)
								{
									string strLine = sr.ReadLine();
									// Reading stops at the first empty line as well as at the end
									// of the file.
									if (string.IsNullOrEmpty(strLine)) break;
									// yawfrom pitchfrom rollfrom yawto pitchto rollto xfrom yfrom zfrom xto yto zto
									string[] strArr = strLine.Split(' ');
									// Takes the sixth-, fifth- and fourth-last fields; with the 12
									// columns listed above, iLen is 8 and x, y, z come from
									// indices 6, 7 and 8, the start position.
									int iLen = strArr.Length - 4;
									double x = Convert.ToDouble(strArr[iLen - 2], CultureInfo.InvariantCulture);
									double y = Convert.ToDouble(strArr[iLen - 1], CultureInfo.InvariantCulture);
									double z = Convert.ToDouble(strArr[iLen], CultureInfo.InvariantCulture);
									IPoint pointTransformed = transformation.GetInverse().Transform(x, y, z);
									Coordinate coordinate = pointTransformed.Coordinate;
									if (listCoords.Count == 0)
									{
										listCoords.Add(coordinate);
										continue;
									}

									Coordinate coordinatePrev = listCoords[listCoords.Count - 1];
									double distance = coordinate.Distance(coordinatePrev);
									// The distance is measured after the transform. Points 5 apart
									// stay in one line, while a jump of 25 closes the current run
									// and starts a new one; a run with a single point is dropped
									// because a LineString needs at least two.
									if (distance > 20)
									{
										if (listCoords.Count >= 2)
										{
											LineString ls = new LineString(listCoords.ToArray());
											listLines.Add(ls);
										}
										listCoords = new List<Coordinate>();
									}
									listCoords.Add(coordinate);
								}
								// Flushes the final run, which the gap test never closes.
								if (listCoords.Count >= 2)
								{
									LineString ls = new LineString(listCoords.ToArray());
									listLines.Add(ls);
								}
								ILineString[] arrLines = listLines.ToArray();
								realRegion = new MultiLineString(arrLines);
								realRegion.SRID = 3857;
							}
							// Returns here even when no line was built; if the metadata export
							// returns 0, control falls through to the null at the end.
							return realRegion;
						}
					}
					else
					{
						double dmodelMinX = AlvoZoNET.GetModelMinX();
						double dmodelMaxX = AlvoZoNET.GetModelMaxX();
						double dmodelMinY = AlvoZoNET.GetModelMinY();
						double dmodelMaxY = AlvoZoNET.GetModelMaxY();

						// Only the two opposite corners are transformed, and the rectangle is
						// built from them; the closed ring repeats its first coordinate.
						IPoint p1 = transformation.GetInverse().Transform(dmodelMinX, dmodelMinY, 0);
						dmodelMinX = p1.X;
						dmodelMinY = p1.Y;
						IPoint p2 = transformation.GetInverse().Transform(dmodelMaxX, dmodelMaxY, 0);
						dmodelMaxX = p2.X;
						dmodelMaxY = p2.Y;

						Coordinate[] coords = new Coordinate[] {
					new Coordinate(dmodelMinX, dmodelMinY),
					new Coordinate(dmodelMaxX, dmodelMinY),
					new Coordinate(dmodelMaxX, dmodelMaxY),
					new Coordinate(dmodelMinX, dmodelMaxY),
					new Coordinate(dmodelMinX, dmodelMinY)
					};
						LinearRing shell = new LinearRing(coords);
						Polygon region = new Polygon(shell);
						region.SRID = 3857;
						return region;
					}
				}
			}
			catch (Exception ex)
			{
				if (System.Diagnostics.Debugger.IsAttached) { System.Diagnostics.Debugger.Break(); }
			}
			return null;
		}
		/// <summary>
		/// Gives an empty string when GetModelRegion returns null or anything throws, so callers
		/// test for empty rather than null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetModelRegionWkt()
		{
			string region = string.Empty;
			try
			{
				IGeometry geom = GetModelRegion();
				if (geom != null)
				{
					region = geom.ToString();
				}
			}
			catch (Exception ex)
			{
				region = string.Empty;
				if (System.Diagnostics.Debugger.IsAttached) { System.Diagnostics.Debugger.Break(); }
			}
			return region;
		}
		/// <summary>
		/// Returns an empty list when the project file does not exist. Otherwise it restores the
		/// project from disk and, for each OrthoRaster or GeoImager setting with IncludeInBackup
		/// off, adds its DataPath resolved against the project's folder.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static List<string> GetBackupExcludeDirectories(string strProjectPath)
		{
			List<string> list = new List<string>();
			if (!File.Exists(strProjectPath)) return list;
			AlvoZoProject p = AlvoZoProject.Restore(strProjectPath);
			foreach (ToolSettings ts in p.Settings)
			{
				if (ts is OrthoRasterSettings)
				{
					OrthoRasterSettings ors = (OrthoRasterSettings)ts;
					if (!ors.IncludeInBackup)
					{
						string strDir = Path.Combine(Path.GetDirectoryName(strProjectPath), ors.DataPath);
						list.Add(strDir);
					}
				}
				else if (ts is GeoImagerSettings)
				{
					GeoImagerSettings gis = (GeoImagerSettings)ts;
					if (!gis.IncludeInBackup)
					{
						string strDir = Path.Combine(Path.GetDirectoryName(strProjectPath), gis.DataPath);
						list.Add(strDir);
					}
				}
			}
			return list;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetProjectSize(string strProjectPath)
		{
			List<string> excludeDirectories = GetBackupExcludeDirectories(strProjectPath);

			// Only the data subfolder named by ProtectedStrings.Get(1346) is measured; the size is
			// 0 when that folder is missing.
			string strModelSourcePath = Path.Combine(Path.GetDirectoryName(strProjectPath), ProtectedStrings.Get(1346));
			long dirSize = 0;
			if (Directory.Exists(strModelSourcePath))
			{
				dirSize = CoreTools.GetDirectorySize(Path.Combine(Path.GetDirectoryName(strProjectPath), ProtectedStrings.Get(1346))
																	, excludeDirectories);
			}

			return dirSize;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool Backup(string strProjectPath)
		{
			bool bSuccess = false;
			// Created before the try so the finally block can remove the staging folder on every
			// path, including the early return false.
			string tmpDir = CoreTools.CreateTempDirectory();
			try
			{
				if (!File.Exists(strProjectPath)) return false;

				string strModelSourcePath = Path.Combine(Path.GetDirectoryName(strProjectPath), ProtectedStrings.Get(1346));

				// Deleting and recreating the folder makes sure the staging area starts empty.
				if (Directory.Exists(tmpDir)) Directory.Delete(tmpDir, true);
				Directory.CreateDirectory(tmpDir);

				// copy project file
				string strTempProjectPath = Path.Combine(tmpDir, Path.GetFileName(strProjectPath));
				File.Copy(strProjectPath, strTempProjectPath);

				// copy data files
				if (Directory.Exists(strModelSourcePath))
				{
					string strTempModelSourcePath = Path.Combine(tmpDir, ProtectedStrings.Get(1346));
					List<string> excludeDirectories = GetBackupExcludeDirectories(strProjectPath);
					CoreTools.CopyDirectory(strModelSourcePath, strTempModelSourcePath, excludeDirectories, true);
				}

				// create backup directory
				string strBackupDir = Path.Combine(Path.GetDirectoryName(strProjectPath), ProtectedStrings.Get(1358));
				if (!Directory.Exists(strBackupDir)) Directory.CreateDirectory(strBackupDir);

				// create zip file in backup directory
				string strZipFile = Path.Combine(strBackupDir, DateTime.Now.ToString(ProtectedStrings.Get(1376)) + ProtectedStrings.Get(1412));
				// If a zip of the same name already exists, the name is rebuilt from the clock
				// with a second format, and a counter where that name is taken too, until it is
				// unique (a format that gives the same name again looped for ever).
				for (int i = 1; CoreTools.IsFile(strZipFile); i++)
				{
					strZipFile = Path.Combine(strBackupDir, DateTime.Now.ToString(ProtectedStrings.Get(1424)) + (i > 1 ? "_" + i : "") + ProtectedStrings.Get(1412));
				}

				// compress
				using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(strZipFile))
				{
					// The archive holds the whole staging folder: the copied project file and the
					// copied data folder minus the excluded directories.
					zip.AddDirectory(tmpDir);
					zip.Save();
				}

				bSuccess = true;
			}
			catch (Exception ex)
			{
				if (System.Diagnostics.Debugger.IsAttached) { System.Diagnostics.Debugger.Break(); }
			}
			finally
			{
				CoreTools.SaveDeleteDirectory(tmpDir, true);
			}
			return bSuccess;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AutoSave(AlvoZoProject project, System.Collections.Generic.IList<TemplateToolControl> listToolWindows)
		{
			ProjectHelper.SaveAs(project, project.Filename, listToolWindows, true);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Save(AlvoZoProject project, System.Collections.Generic.IList<TemplateToolControl> listToolWindows, bool bBackup = false)
		{
			ProjectHelper.SaveAs(project, project.Filename, listToolWindows, false);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveAs(AlvoZoProject project, string strFilename, System.Collections.Generic.IList<TemplateToolControl> listToolWindows, bool bAutoSave = false)
		{
			// Compares the path with the default project path as a plain string, so a path written
			// differently does not count as the default.
			project.IsDefault = (PathHelper.DefaultProjectPath == strFilename);
			// The region is computed only while the project has none; the stored SRID is 3857 when
			// a region was found and -1 when the WKT came back empty.
			if (string.IsNullOrEmpty(project.Region))
            {
				TemplateToolControl.Project.Region = GetModelRegionWkt();
				if(!string.IsNullOrEmpty(TemplateToolControl.Project.Region))
                {
					TemplateToolControl.Project.RegionSrid = 3857;
				}
				else
                {
					TemplateToolControl.Project.RegionSrid = -1;
				}
			}
				

			// Settings are rebuilt from the tool windows on each save. A window whose SaveContext
			// throws still contributes its Settings when they are not null.
			project.Settings.Clear();
			foreach (TemplateToolControl ti in listToolWindows)
			{
				try
				{
					ti.SaveContext(Path.GetDirectoryName(strFilename), bAutoSave);
				}
				catch (Exception ex)
				{
					if (System.Diagnostics.Debugger.IsAttached) { System.Diagnostics.Debugger.Break(); }
				}
				if (ti.Settings != null) project.Settings.Add(ti.Settings);
			}
			project.Filename = strFilename;
			// The auto-save path writes through project.Backup, while a normal save calls
			// project.Save.
			if (bAutoSave) project.Backup();
			else project.Save();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static AlvoZoProject Restore(IWin32Window wnd, string strFilename, IList<TemplateToolControl> listToolWindows)
		{
			// Each tool window gets the first stored setting whose ClassName matches its full type
			// name, ignoring case; a window without a match keeps its current settings. An
			// exception stops the matching for the remaining windows, but the project is still
			// returned.
			AlvoZoProject project = AlvoZoProject.Restore(strFilename);
			if (project == null) return project;
			try
			{
				foreach (TemplateToolControl ti in listToolWindows)
				{
					string strClassName = ti.GetType().FullName;
					foreach (ToolSettings ts in project.Settings)
					{
						if (ts != null && ts.ClassName.Equals(strClassName, StringComparison.InvariantCultureIgnoreCase))
						{
							// restore context into toolwindow
							ti.Settings = ts;
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				if (System.Diagnostics.Debugger.IsAttached) { System.Diagnostics.Debugger.Break(); }
			}
			project.IsDefault = false;
			return project;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static AlvoZoProject RestoreDefault(IWin32Window wnd, IList<TemplateToolControl> listToolWindows)
		{
			AlvoZoProject project = null;
			try
			{
				// The default project's folder, which a first run doesn't have.
				Directory.CreateDirectory(PathHelper.UserSettingsPath + @"Projects\");
				// Any failure or a null result falls back to a new empty project at the default
				// path, and the result is always marked as the default project.
				project = ProjectHelper.Restore(wnd, PathHelper.DefaultProjectPath, listToolWindows);
			}
			catch (Exception ex)
			{
			}
			if (project == null)
			{
				project = new AlvoZoProject();
				project.Filename = PathHelper.DefaultProjectPath;
			}
			project.IsDefault = true;
			return project;
		}
	}
}
