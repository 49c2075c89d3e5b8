/*
 * Copies the items a user ticked in the grids from a source project into the current project.
 * Photos are copied as rows between two SQLite databases. Vector layers, profiles, volume hulls
 * and rasters are copied as files in each tool's data folder, and measurements as settings entries
 * alone. Each Import method walks the list bound to its grid and skips rows whose Import flag is
 * off. Apart from photos and rasters, it settles name clashes through the conflict radio buttons
 * and the case check box, then copies and adds the wrapper to the target settings. Paths go
 * through CombineInsideFolder, NewFilename renames a copy whose name is taken, and an exception
 * ends only the current method's loop after being logged and shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.Data.Sqlite;
using AlvoZo.NET;
using AlvoZo.XML.Projects;
using AlvoZo.XML.Tools;
using AlvoZo.Properties;
using AlvoZo.UI.Tools.GeoImager;
using AlvoZo.UI.Tools.Measurement;
using AlvoZo.UI.Tools.OrthoRaster;
using AlvoZo.UI.Tools.SurfaceProfiler;
using AlvoZo.UI.Tools.VectorData;
using AlvoZo.UI.Tools.VolumeCalculator;
using Shared.Sqlite.Utils;
using Shared.UI.Forms;
using log4net;

namespace AlvoZo.UI.Forms
{
	internal partial class ProjectImportForm : TemplateDialogForm
	{
		/// <summary>
		/// Photo records live in two tables, photoData for the image blob and photos for name,
		/// time, metadata and location, and both are copied row by row under the same Id.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ImportPhotos()
		{
			try
			{
				// The DataPath of the target project's settings is combined with both the source
				// and the target project folders, so both projects are expected to keep photos in
				// the same relative folder.
				GeoImagerSettings geoImagerSettings = (GeoImagerSettings)_project.GetSettings(typeof(GeoImagerForm));

				// Open source database
				string pathSource = Path.Combine(Path.GetDirectoryName(_projectSource.Filename), geoImagerSettings.DataPath);
				string photoDatabaseSource = Path.Combine(pathSource, "photos.dat");

				// Without a source photos.dat nothing happens: no target folder or database is
				// created.
				if (File.Exists(photoDatabaseSource))
				{
					string connStrPhotosSource = new SqliteConnectionStringBuilder { DataSource = photoDatabaseSource }.ConnectionString;

					using (DbConnection dbConnSource = SqliteHelper.GetSqliteConnection(connStrPhotosSource, true))
					{
						// Open target database
						string pathTarget = Path.Combine(Path.GetDirectoryName(_project.Filename), geoImagerSettings.DataPath);
						if (!Directory.Exists(pathTarget))
						{
							Directory.CreateDirectory(pathTarget);
						}

						string photoDatabaseTarget = Path.Combine(pathTarget, "photos.dat");
						// The schema is only built for a new file; an existing target photos.dat
						// is used as it stands.
						if (!File.Exists(photoDatabaseTarget))
						{
							string connStrPhotosCreate = new SqliteConnectionStringBuilder { DataSource = photoDatabaseTarget }.ConnectionString;

							// Create and initialize target database
							DbConnection dbConnTarget = SqliteHelper.GetSqliteConnection(connStrPhotosCreate, true);
							using (DbCommand cmdTarget = dbConnTarget.CreateCommand())
							{
								// The zlib_version table gets a single row, Id 1 with a null
								// Version, from the insert further down.
								cmdTarget.CommandText = "CREATE TABLE [zlib_version] ([Id] INT NOT NULL DEFAULT 1 , [Version] NVARCHAR(15))";

								cmdTarget.ExecuteNonQuery();
							}

							using (DbCommand cmdTarget = dbConnTarget.CreateCommand())
							{
								cmdTarget.CommandText = "CREATE TABLE [photoData] ([Id] INT NOT NULL PRIMARY KEY , [Data] IMAGE)";

								cmdTarget.ExecuteNonQuery();
							}

							using (DbCommand cmdTarget = dbConnTarget.CreateCommand())
							{
								cmdTarget.CommandText = "CREATE TABLE [photos] ([Id] INT NOT NULL , [TimeTaken] DATETIME, [Imagename] NCHAR(255), [Metadata] TEXT, [Location] POINT, [LocationSrid] INT NOT NULL DEFAULT 2450001, PRIMARY KEY ([Id]))";

								cmdTarget.ExecuteNonQuery();
							}

							using (DbCommand cmdTarget = dbConnTarget.CreateCommand())
							{
								int modelSrid = AlvoZoNET.GetModelSrid();
								// Registers the Location column in geometry_columns with the SRID
								// of the current model, so the copied points belong to a known
								// spatial column.
								cmdTarget.CommandText = "INSERT INTO [geometry_columns] (f_table_name, f_geometry_column, geometry_type, coord_dimension, srid, geometry_format) "
									+ "VALUES('photos', 'Location', 1, 2, " + modelSrid.ToString() + ", 'XY');";

								cmdTarget.ExecuteNonQuery();
							}

							using (DbCommand cmdTarget = dbConnTarget.CreateCommand())
							{
								cmdTarget.CommandText = "INSERT INTO [zlib_version](Id) values(1)";

								cmdTarget.ExecuteNonQuery();
							}
						}

						// Now copy photos
						string connStrPhotosTarget = new SqliteConnectionStringBuilder { DataSource = photoDatabaseTarget }.ConnectionString;
						using (DbConnection dbConnTarget = SqliteHelper.GetSqliteConnection(connStrPhotosTarget, true))
						{
							// DataSource must be a List<PhotoImportWrapper>; any other binding
							// throws InvalidCastException, which the catch below reports.
							foreach (PhotoImportWrapper photoImportWrapper in (List<PhotoImportWrapper>)_gridPhotos.DataSource)
							{
								if (photoImportWrapper.Import)
								{
									using (DbCommand cmd = dbConnSource.CreateCommand())
									{
										// The Id is appended to the SQL text. When no row matches,
										// no photoData row is written, but the photos query below
										// still runs, so the two tables can end up covering
										// different Ids.
										cmd.CommandText = "SELECT [Data] FROM [photoData] WHERE Id = " + photoImportWrapper.Id + ";";

										using (DbDataReader reader = cmd.ExecuteReader())
										{
											if (reader.Read())
											{
												// Image data
												long numBytes = reader.GetBytes(0, 0L, null, 0, 0);
												byte[] imageData = new byte[numBytes];
												reader.GetBytes(0, 0L, imageData, 0, Convert.ToInt32(numBytes));

												using (DbCommand cmdTarget = dbConnTarget.CreateCommand())
												{
													cmdTarget.CommandText =
														"INSERT INTO [photoData] (Id, [Data]) " +
														"VALUES (@Id, @Data)";

													// Id is the primary key in the target, so an Id
													// already present makes this insert throw and ends
													// the import of all later photos.
													SqliteHelper.AddParameter(cmdTarget,"@Id", photoImportWrapper.Id);
													SqliteHelper.AddParameter(cmdTarget,"@Data", imageData);

													cmdTarget.ExecuteNonQuery();
												}
											}
										}
									}

									using (DbCommand cmd = dbConnSource.CreateCommand())
									{
										cmd.CommandText = "SELECT [Imagename], [Metadata], [LocationSrid], [TimeTaken], [Location] "
											+ "FROM [Photos] WHERE Id = " + photoImportWrapper.Id + ";";

										using (DbDataReader reader = cmd.ExecuteReader())
										{
											if (reader.Read())
											{
												string imagename = reader.GetString(0);
												string metadata = reader.GetString(1);
												int locationSrid = reader.GetInt32(2);
												DateTime timeTaken = reader.GetDateTime(3);

												// The Location blob is copied byte for byte together
												// with its source LocationSrid; nothing is
												// reprojected.
												long numBytes = reader.GetBytes(4, 0L, null, 0, 0);
												byte[] locationdata = new byte[numBytes];
												reader.GetBytes(4, 0L, locationdata, 0, Convert.ToInt32(numBytes));

												using (DbCommand cmdTarget = dbConnTarget.CreateCommand())
												{
													cmdTarget.CommandText =
														"INSERT INTO [Photos] (Id, Imagename, TimeTaken, Metadata, LocationSrid, [Location]) " +
														"VALUES (@Id, @Imagename, @TimeTaken, @Metadata, @LocationSrid, @Location)";

													SqliteHelper.AddParameter(cmdTarget,"@Id", photoImportWrapper.Id);

													SqliteHelper.AddParameter(cmdTarget,"@Imagename", imagename);
													SqliteHelper.AddParameter(cmdTarget,"@TimeTaken", timeTaken);
													SqliteHelper.AddParameter(cmdTarget,"@Metadata", metadata);
													SqliteHelper.AddParameter(cmdTarget,"@LocationSrid", locationSrid);
													SqliteHelper.AddParameter(cmdTarget,"@Location", locationdata);

													cmdTarget.ExecuteNonQuery();
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// No transaction wraps the copy, so rows written before the failure stay in the
				// target database.
				ILog log = LogManager.GetLogger(GetType());
				log.Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Copies the ticked vector layers and their data files into the target project and appends
		/// each wrapper to the target VectorDataSettings.Layers.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ImportVector()
		{
			try
			{
				foreach (ObjectImportWrapper objectImportWrapper in (List<ObjectImportWrapper>)_gridVector.DataSource)
				{
					if (objectImportWrapper.Import)
					{
						// The wrapper object itself is added to the target settings, so changes
						// made to it here, such as a new Source, are what the target keeps.
						VectorDataSettings.LayerWrapper layerWrapper = (VectorDataSettings.LayerWrapper)objectImportWrapper.Object;

						VectorDataSettings settings = (VectorDataSettings)_project.GetSettings(typeof(VectorDataForm));

						bool import = true;
						// With keep-both the search is skipped. Otherwise the first existing layer
						// with the same Type and an equal Title decides the case: keep-existing
						// drops the import, and any other choice replaces that layer. With the
						// case check box off, "Roads" matches "roads".
						if (!_radioConflictKeepBoth.Checked)
						{
							VectorDataSettings.LayerWrapper existingLayerWrapper = null;
							foreach (VectorDataSettings.LayerWrapper layerWrapperExisting in settings.Layers)
							{
								if (layerWrapper.Title.Equals(layerWrapperExisting.Title, _checkConflictCaseSensitive.Checked ?
									StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase) &&
									layerWrapper.Type == layerWrapperExisting.Type)
								{
									if (_radioConflictKeepExisting.Checked)
									{
										import = false; // NOT OVERRIDE
									}
									else
									{
										existingLayerWrapper = layerWrapperExisting; // OVERRIDE
									}

									break;
								}
							}

							if (existingLayerWrapper != null)
							{
								// The layer leaves the list before its file is deleted; a failed
								// delete is only logged, and the import goes on.
								settings.Layers.Remove(existingLayerWrapper);

								// Delete orphant file
								try
								{
									// Full vector filename
									string fullFilenameTarget = Path.Combine(Path.GetDirectoryName(_project.Filename), settings.DataPath);
									// The old file is deleted before the copy below, so an
									// item replacing one with the same Source name keeps that
									// name (a file still there gives the copy a new name).
									fullFilenameTarget = CombineInsideFolder(fullFilenameTarget, existingLayerWrapper.Source);

									// File.Delete does nothing when the file is already gone.
									File.Delete(fullFilenameTarget);
								}
								catch (Exception ex)
								{
									ILog log = LogManager.GetLogger(GetType());
									log.Error(ex.Message, ex);
								}
							}
						}

						if (import)
						{
							string fullFilenameSource = Path.Combine(Path.GetDirectoryName(_projectSource.Filename), settings.DataPath);
							// A Source that resolves outside the data folder throws here, which
							// ends the loop through the outer catch.
							fullFilenameSource = CombineInsideFolder(fullFilenameSource, layerWrapper.Source);

							string fullFilenameTarget = Path.Combine(Path.GetDirectoryName(_project.Filename), settings.DataPath);
							fullFilenameTarget = CombineInsideFolder(fullFilenameTarget, layerWrapper.Source);
							// The directory is taken from the full target path because Source may
							// contain subfolders, which are created as needed.
							string pathVectorTarget = Path.GetDirectoryName(fullFilenameTarget);
							if (!Directory.Exists(pathVectorTarget))
							{
								Directory.CreateDirectory(pathVectorTarget);
							}

							// With keep-both, or when the titles differ but the Source names
							// match, the target file can already exist. The imported layer then
							// gets a file name of its own, so both layers keep their data.
							if (File.Exists(fullFilenameTarget))
							{
								// Example: "layers/roads.shp" becomes "layers/" plus 32 hex digits
								// plus ".shp", and the wrapper keeps that name so the settings
								// point at the copied file.
								layerWrapper.Source = NewFilename(layerWrapper.Source);
								fullFilenameTarget = CombineInsideFolder(Path.Combine(Path.GetDirectoryName(_project.Filename), settings.DataPath), layerWrapper.Source);
							}

							// Copy does not overwrite, and a missing source file throws; either
							// way the layer is not added below.
							File.Copy(fullFilenameSource, fullFilenameTarget);

							settings.Layers.Add(layerWrapper);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ILog log = LogManager.GetLogger(GetType());
				log.Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Does the same for surface profiles: it copies each ProfileFilename file and appends the
		/// wrapper to ProfileList.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ImportProfiles()
		{
			try
			{
				foreach (ObjectImportWrapper objectImportWrapper in (List<ObjectImportWrapper>)_gridProfiles.DataSource)
				{
					if (objectImportWrapper.Import)
					{
						SurfaceProfilerSettings.ProfileWrapper profileWrapper = (SurfaceProfilerSettings.ProfileWrapper)objectImportWrapper.Object;

						SurfaceProfilerSettings settings = (SurfaceProfilerSettings)_project.GetSettings(typeof(SurfaceProfilerForm));

						bool import = true;
						// Profiles clash on Caption alone, compared with the case rule of the
						// check box; there is no type check as with layers.
						if (!_radioConflictKeepBoth.Checked)
						{
							SurfaceProfilerSettings.ProfileWrapper existingProfileWrapper = null;
							foreach (SurfaceProfilerSettings.ProfileWrapper profileWrapperExisting in settings.ProfileList)
							{
								if (profileWrapper.Caption.Equals(profileWrapperExisting.Caption, _checkConflictCaseSensitive.Checked ?
									StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase))
								{
									if (_radioConflictKeepExisting.Checked)
									{
										import = false; // NOT OVERRIDE
									}
									else
									{
										existingProfileWrapper = profileWrapperExisting; // OVERRIDE
									}

									break;
								}
							}

							if (existingProfileWrapper != null)
							{
								// Removing the old profile and deleting its file happen before the
								// copy, so an override does not keep two entries with the same
								// caption.
								settings.ProfileList.Remove(existingProfileWrapper);

								// Delete orphant file
								try
								{
									string fullFilenameTarget = Path.Combine(Path.GetDirectoryName(_project.Filename), settings.DataPath);
									fullFilenameTarget = CombineInsideFolder(fullFilenameTarget, existingProfileWrapper.ProfileFilename);

									File.Delete(fullFilenameTarget);
								}
								catch (Exception ex)
								{
									ILog log = LogManager.GetLogger(GetType());
									log.Error(ex.Message, ex);
								}
							}
						}

						if (import)
						{
							string fullFilenameSource = Path.Combine(Path.GetDirectoryName(_projectSource.Filename), settings.DataPath);
							fullFilenameSource = CombineInsideFolder(fullFilenameSource, profileWrapper.ProfileFilename);

							string fullFilenameTarget = Path.Combine(Path.GetDirectoryName(_project.Filename), settings.DataPath);
							fullFilenameTarget = CombineInsideFolder(fullFilenameTarget, profileWrapper.ProfileFilename);
							string pathVectorTarget = Path.GetDirectoryName(fullFilenameTarget);
							if (!Directory.Exists(pathVectorTarget))
							{
								Directory.CreateDirectory(pathVectorTarget);
							}

							// As for layers, a taken file name gives the imported profile a new one.
							if (File.Exists(fullFilenameTarget))
							{
								// The renamed file keeps the folder and extension of the original
								// ProfileFilename.
								profileWrapper.ProfileFilename = NewFilename(profileWrapper.ProfileFilename);
								fullFilenameTarget = CombineInsideFolder(Path.Combine(Path.GetDirectoryName(_project.Filename), settings.DataPath), profileWrapper.ProfileFilename);
							}

							File.Copy(fullFilenameSource, fullFilenameTarget);

							// The wrapper is added only after the file copy succeeds.
							settings.ProfileList.Add(profileWrapper);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ILog log = LogManager.GetLogger(GetType());
				log.Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Imports measurements as settings entries only, with no files. The target category list
		/// is extended so that every added measurement's category is in it.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ImportMeasurements()
		{
			try
			{
				foreach (ObjectImportWrapper objectImportWrapper in (List<ObjectImportWrapper>)_gridMeasurements.DataSource)
				{
					if (objectImportWrapper.Import)
					{
						MeasurementSettings.MeasurementWrapper measurementWrapper = (MeasurementSettings.MeasurementWrapper)objectImportWrapper.Object;

						MeasurementSettings settings = (MeasurementSettings)_project.GetSettings(typeof(MeasurementForm));

						bool import = true;
						if (!_radioConflictKeepBoth.Checked)
						{
							MeasurementSettings.MeasurementWrapper existingMeasurementWrapper = null;
							foreach (MeasurementSettings.MeasurementWrapper measurementWrapperExisting in settings.MeasurementList)
							{
								// A clash needs both Caption and Category to match. When only the
								// caption matches, the search goes on, and the measurement is
								// added next to the existing one.
								if (measurementWrapper.Caption.Equals(measurementWrapperExisting.Caption, _checkConflictCaseSensitive.Checked ?
									StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase))
								{
									if (measurementWrapper.Category.Equals(measurementWrapperExisting.Category, _checkConflictCaseSensitive.Checked ?
										StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase))
									{
										// The existing spelling wins. With case-insensitive
										// matching, "Area" in the source becomes "area" when the
										// target has "area", so no near-duplicate category is
										// added below. This also happens when keep-existing skips
										// the import.
										measurementWrapper.Category = measurementWrapperExisting.Category; // Use the same category as the one existing in target project

										if (_radioConflictKeepExisting.Checked)
										{
											import = false; // NOT OVERRIDE
										}
										else
										{
											existingMeasurementWrapper = measurementWrapperExisting; // OVERRIDE
										}

										break;
									}
								}
							}

							if (existingMeasurementWrapper != null)
							{
								// Unlike the file-backed tools, an override only removes the list
								// entry.
								settings.MeasurementList.Remove(existingMeasurementWrapper);
							}
						}

						if (import)
						{
							// Adds the category if the list lacks it, so the new measurement's
							// category is always listed.
							if (!settings.Categories.Contains(measurementWrapper.Category))
							{
								settings.Categories.Add(measurementWrapper.Category);
							}

							settings.MeasurementList.Add(measurementWrapper);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ILog log = LogManager.GetLogger(GetType());
				log.Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Imports volume calculations: the conflict rules match on Caption, and the only file
		/// copied per calculation is its hull file.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ImportVolumes()
		{
			try
			{
				foreach (ObjectImportWrapper objectImportWrapper in (List<ObjectImportWrapper>)_gridVolumes.DataSource)
				{
					if (objectImportWrapper.Import)
					{
						VolumeCalculatorSettings.CalculationWrapper calculationWrapper = (VolumeCalculatorSettings.CalculationWrapper)objectImportWrapper.Object;

						VolumeCalculatorSettings settings = (VolumeCalculatorSettings)_project.GetSettings(typeof(VolumeCalculatorForm));

						bool import = true;
						if (!_radioConflictKeepBoth.Checked)
						{
							VolumeCalculatorSettings.CalculationWrapper existingCalculationWrapper = null;
							foreach (VolumeCalculatorSettings.CalculationWrapper calculationWrapperExisting in settings.Calculations)
							{
								if (calculationWrapper.Caption.Equals(calculationWrapperExisting.Caption, _checkConflictCaseSensitive.Checked ?
									StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase))
								{
									if (_radioConflictKeepExisting.Checked)
									{
										import = false; // NOT OVERRIDE
									}
									else
									{
										existingCalculationWrapper = calculationWrapperExisting; // OVERRIDE
									}

									break;
								}
							}

							if (existingCalculationWrapper != null)
							{
								settings.Calculations.Remove(existingCalculationWrapper);

								// Delete orphant file
								try
								{
									// Full hull filename
									string fullHullFilenameTarget = Path.Combine(Path.GetDirectoryName(_project.Filename), settings.DataPath);
									// Only the hull file of the replaced calculation is deleted;
									// the settings entry was removed just above.
									fullHullFilenameTarget = CombineInsideFolder(fullHullFilenameTarget, existingCalculationWrapper.HullFilename);

									File.Delete(fullHullFilenameTarget);
								}
								catch (Exception ex)
								{
									ILog log = LogManager.GetLogger(GetType());
									log.Error(ex.Message, ex);
								}
							}
						}

						if (import)
						{
							// Copy hull layer
							string fullHullFilenameSource = Path.Combine(Path.GetDirectoryName(_projectSource.Filename), settings.DataPath);
							// The hull name goes through the same folder check as the other file
							// names, and a name outside the folder throws into the outer catch.
							fullHullFilenameSource = CombineInsideFolder(fullHullFilenameSource, calculationWrapper.HullFilename);

							string fullHullFilenameTarget = Path.Combine(Path.GetDirectoryName(_project.Filename), settings.DataPath);
							fullHullFilenameTarget = CombineInsideFolder(fullHullFilenameTarget, calculationWrapper.HullFilename);
							string pathHullTarget = Path.GetDirectoryName(fullHullFilenameTarget);
							if (!Directory.Exists(pathHullTarget))
							{
								Directory.CreateDirectory(pathHullTarget);
							}

							// As for layers, a taken file name gives the imported hull a new one.
							if (File.Exists(fullHullFilenameTarget))
							{
								// As with layers, the wrapper takes the new hull name so the
								// settings and the copied file agree.
								calculationWrapper.HullFilename = NewFilename(calculationWrapper.HullFilename);
								fullHullFilenameTarget = CombineInsideFolder(Path.Combine(Path.GetDirectoryName(_project.Filename), settings.DataPath), calculationWrapper.HullFilename);
							}

							File.Copy(fullHullFilenameSource, fullHullFilenameTarget);

							settings.Calculations.Add(calculationWrapper);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ILog log = LogManager.GetLogger(GetType());
				log.Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// Imports rasters with no conflict check at all, so a raster whose name already exists is
		/// added as another entry.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ImportRaster()
		{
			try
			{
				foreach (ObjectImportWrapper objectImportWrapper in (List<ObjectImportWrapper>)_gridRasters.DataSource)
				{
					if (objectImportWrapper.Import)
					{
						OrthoRasterSettings.RasterWrapper rasterWrapper = (OrthoRasterSettings.RasterWrapper)objectImportWrapper.Object;

						OrthoRasterSettings settings = (OrthoRasterSettings)_project.GetSettings(typeof(OrthoRasterForm));

						// External rasters keep pointing at their own location, so only internal
						// ones have a file copied.
						if (!rasterWrapper.IsExternal)
						{
							string fullRasterFilenameSource = Path.Combine(Path.GetDirectoryName(_projectSource.Filename), settings.DataPath);
							fullRasterFilenameSource = CombineInsideFolder(fullRasterFilenameSource, rasterWrapper.Source);

							string fullRasterFilenameTarget = Path.Combine(Path.GetDirectoryName(_project.Filename), settings.DataPath);
							fullRasterFilenameTarget = CombineInsideFolder(fullRasterFilenameTarget, rasterWrapper.Source);
							string pathVectorTarget = Path.GetDirectoryName(fullRasterFilenameTarget);
							if (!Directory.Exists(pathVectorTarget))
							{
								Directory.CreateDirectory(pathVectorTarget);
							}

							// As for layers, a taken file name gives the imported raster a new one.
							if (File.Exists(fullRasterFilenameTarget))
							{
								rasterWrapper.Source = NewFilename(rasterWrapper.Source);
								fullRasterFilenameTarget = CombineInsideFolder(Path.Combine(Path.GetDirectoryName(_project.Filename), settings.DataPath), rasterWrapper.Source);
							}

							File.Copy(fullRasterFilenameSource, fullRasterFilenameTarget);
						}

						// The wrapper is added whether or not a file was copied.
						settings.Rasters.Add(rasterWrapper);
					}
				}
			}
			catch (Exception ex)
			{
				ILog log = LogManager.GetLogger(GetType());
				log.Error(ex.Message, ex);

				TemplateMessageBox.ShowDialog(this, Resources.strError, ex, true);
			}
		}

		/// <summary>
		/// A new file name in the same folder and with the same extension, for an imported item
		/// whose file name is taken in the target.
		/// </summary>
		private static string NewFilename(string name)
		{
			// A name with no folder part, such as "roads.shp", gets an empty directory and becomes
			// only the GUID with ".shp". The "N" format gives 32 hex digits without hyphens.
			return Path.Combine(Path.GetDirectoryName(name), Guid.NewGuid().ToString("N") + Path.GetExtension(name));
		}

		/// <summary>
		/// Joins a file name to a data folder and throws InvalidOperationException when the
		/// resolved path falls outside that folder. Example: folder "C:\p\data" with name
		/// "..\x.shp" resolves to "C:\p\x.shp", which lacks the prefix "C:\p\data\" and throws. A
		/// rooted name also fails unless it already lies under the folder.
		/// </summary>
		private static string CombineInsideFolder(string folder, string name)
		{
			// An empty or null folder counts as the current directory.
			string fullFolder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
			string fullPath = Path.GetFullPath(Path.Combine(fullFolder, name));
			// The trailing separator stops "C:\p\data2\x" from passing as inside "C:\p\data", and
			// it also rejects a name that resolves to the folder itself.
			string prefix = fullFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? fullFolder : fullFolder + Path.DirectorySeparatorChar;
			// Path case is ignored in this check.
			if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
			{
				throw new InvalidOperationException("File name '" + name + "' lies outside the data folder.");
			}

			// Returns the plain, unresolved join of the folder and name given, not the full path
			// built for the check.
			return Path.Combine(folder, name);
		}

		/// <summary>
		/// Disposes the designer components only on an explicit dispose, then lets the base form
		/// release its own resources.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
