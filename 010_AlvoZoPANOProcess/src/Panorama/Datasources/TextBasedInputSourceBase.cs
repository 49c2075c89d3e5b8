using System;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using SlimMath;
using Shared.Formats.Panorama;
using Shared.Geo.Common;
using Shared.MemoryMapping;

namespace AlvoZo.PANOProcess.Panorama.Datasources
{
	/// <summary>
	/// Base for text based input sources
	/// </summary>
	public abstract class TextBasedInputSourceBase : IPanoramaInputSource
	{
		/// <summary>
		/// Grows across calls to GetRouteNumber; it is never reset between files by this class.
		/// </summary>
		protected int _iCurRoutNr;

		/// <summary>
		/// The file currently read.
		/// </summary>
		protected string CurrentFile { get; set; }

		#region Header to coloumn mapping

		/// <summary>
		/// Header exists?
		/// </summary>
		protected abstract bool FirstLineIsColumnNames { get; }

		/// <summary>
		/// Zero-based index to the filename value.
		/// </summary>
		protected abstract int IdxFileName { get;  }

		/// <summary>
		/// Zero-based index to the date value.
		/// </summary>
		protected abstract int IdxDate { get; }

		/// <summary>
		/// Zero-based index to the microsoeconds.
		/// </summary>
		protected abstract int IdxDateMicro { get; }

		/// <summary>
		/// Index to position X in geo-srid
		/// </summary>
		protected abstract int IdxPositionX { get; set; }

		/// <summary>
		/// Index to position Y in geo-srid
		/// </summary>
		protected abstract int IdxPositionY { get; set; }

		/// <summary>
		/// Zero-based index to the position Z (height), may be -1 if not existent
		/// </summary>
		protected abstract int IdxPositionZ { get; }

		/// <summary>
		/// Zero-based index to the attitude roll.
		/// </summary>
		protected abstract int IdxAttitudeRoll { get; }

		/// <summary>
		/// Zero-based index to the attitude pitch.
		/// </summary>
		protected abstract int IdxAttitudePitch { get; }

		/// <summary>
		/// Zero-based index to the attitude yaw.
		/// </summary>
		protected abstract int IdxAttitudeYaw { get; }

		/// <summary>
		/// Defines wether the attitude angles (roll, pitch, yaw) are in degree or radian.
		/// </summary>
		protected abstract bool AttitudeAnglesAreRadian { get; }

		/// <summary>
		/// Zero-based index to the attitude second yaw for Pi-Walls, may be -1 if not existent
		/// </summary>
		protected virtual int IdxAttitudeZ2 
		{
			get { return -1; }
		}
		
		protected abstract string GetFileNameFromString(string value);
		/// <summary>
		/// Converts a given second and microsecond string to a datetime
		/// </summary>
		/// <param name="second">GPS Second String (60 sekundenweise zaehlend seit Mitternacht)</param>
		/// <param name="microsecond">microsekunden bzw. nanosekunden formattiert string</param>
		/// <returns></returns>
		protected abstract DateTime GetDateTimeFromString(string second, string microsecond);

		/// <summary>
		/// Height of the camera above ground
		/// </summary>
		/// <returns></returns>
		public abstract float GetCameraHeightAboveGround();

		#endregion

		#region Rendering configuration

		/// <summary>
		/// Detects the type of the sphere of panoramic images of this datasource
		/// </summary>
		/// <returns></returns>
		public virtual PanoramaMetaData.SphereType GetSphereType()
		{
			return PanoramaMetaData.SphereType.Pano;
		}

		/// <summary>
		/// Denote if the facing direction shall be flipped
		/// </summary>
		public virtual bool FlipYaw
		{
			get { return true; }
		}

		/// <summary>
		/// Denote if pitch shall be flipped
		/// </summary>
		public virtual bool FlipPitch
		{
			get { return false; }
		}

		/// <summary>
		/// Denote if roll shall be flipped
		/// </summary>
		public virtual bool FlipRoll
		{
			get { return false; }
		}

		/// <summary>
		/// Offset added to facing direction
		/// </summary>
		public virtual double YawOffset_degree
		{
			get { return -90; }
		}
		
		/// <summary>
		/// Offset added to pitch
		/// </summary>
		public virtual double PitchOffset_degree
		{
			get { return 0; }
		}

		/// <summary>
		/// Offset added to roll
		/// </summary>
		public virtual double RollOffset_degree
		{
			get { return 180; }
		}
		
		#endregion
		
		/// <summary>
		/// Gibt die Routen-Nummer zurueck. Wird nur verwendet, wenn die Route nicht in der Eingabedatei aufgefuehrt ist.
		/// </summary>
		/// <returns></returns>
		public virtual int GetRouteNumber(PictureMeta picLast, PictureMeta picCurrent)
		{
			GeoVector3 vector;
			if (picLast != null)
			{
				var deltaX = picLast.PositionX - picCurrent.PositionX;
				var deltaY = picLast.PositionY - picCurrent.PositionY;
				vector = new GeoVector3(deltaX, deltaY, 0);
				// A jump of more than 100 units in the current SRID between consecutive pictures
				// starts a new route. Only X and Y are used.
				decimal len = vector.Length();
				if (len > 100)
					_iCurRoutNr++;
			}
			return _iCurRoutNr;
		}

		/// <summary>
		/// Findet den am haeufigsten auftretenden Trennung-Buchstaben
		/// </summary>
		/// <param name="line"></param>
		/// <returns></returns>
		protected virtual char FindDelimiter (string line)
		{
			// Letters, digits and German umlauts/ß are blanked out, so only punctuation and
			// whitespace remain as delimiter candidates.
			char[] add = line.ToCharArray();
			for (int i=0;i < add.Length; i++)
			{
				if (add[i] >= 'a' && add[i] <= 'z')
					add[i] = '\0';
				else if (add[i] >= 'A' && add[i] <= 'Z')
					add[i] = '\0';
				else if (add[i] >= '0' && add[i] <= '9')
					add[i] = '\0';
				else if (add[i] == 0xf6 || add[i] == 228 || add[i] == 252 ||
					add[i] == 0xd6 || add[i] == 196 || add[i] == 220 || add[i] == 223 ) //Umlaut o,a,u,O,A,U,ss
					add[i] = '\0';
			}

			int[] stat = new int[ushort.MaxValue];
			foreach (var c in add)
			{
				if (c == '\0')
					continue;
				// These characters appear inside values such as decimals, negatives and names, so
				// they are never chosen as a delimiter.
				if (c == '?' || c == '!' || c == '"' || c == '.' || c == '-' || c == '_')
					continue;

				stat[c]++;
			}

			int max = 0; int iMax = 0;
			for (int i = 0; i < stat.Length; i++)
			{
				if (stat[i] > max)
				{
					max = stat[i]; iMax = i;
				}
					
			}
			// For a line with no candidate characters, ';' is returned. A tie between counts goes
			// to the lowest character code.
			if (iMax == 0)
				return ';';//Backup

			return (char)iMax;
		}

		protected virtual void CheckColumnNames (string[] columnNames)
		{}

		/// <summary>
		/// Gives the ability for a derived class to correct the first input file line
		/// containing the column names. Like removing the withespaces around.
		/// </summary>
		/// <param name="firstline"></param>
		protected virtual void CleanColumnNames (ref string firstline)
		{}

		/// <summary>
		/// Gives us possibilty to retrofix wrong input data struture.
		/// </summary>
		/// <param name="read"></param>
		/// <returns></returns>
		protected virtual char GetDelimiter (ref StreamReader read)
		{
			//extract header and get delimiter
			var line = read.ReadLine();
			RepairLine(ref line);
			CleanColumnNames (ref line);
            
			// The delimiter comes from the first line only, so every later line must use the same
			// separator.
			var c = FindDelimiter(line);

			var columnNames = line.Split(c);
			// Without a header the first line is data, so the stream is rewound and the reader
			// replaced; the ref parameter hands the new reader back to the caller.
			if (!FirstLineIsColumnNames)
			{
				//Warning! we read wrongly the first line, and have been read the column names and
				// detected the delimiter. Now we have to reset and create a new reader.
				read.BaseStream.Position = 0;
				// A new reader is needed because the old one has already buffered data past
				// position 0.
				read = new StreamReader(read.BaseStream);
			}
			else
			{
				CheckColumnNames(columnNames);
			}

			return c;
		}

		/// <summary>
		/// Returns a filename of a panoramic image relative to the corresponding with
		/// image the metafile is something we can match.
		/// </summary>
		/// <param name="panoramaImage">The panoramic image for the datasource file line values</param>
		/// <returns></returns>
		protected virtual string GetRelativeFileName(string panoramaImage)
		{
			return panoramaImage;
		}

		/// <summary>
		/// Gibt Auskunft, ob eine Datei bearbeitet werden soll. Gibt in den meisten Faellen true zurueck.
		/// </summary>
		/// <param name="image"></param>
		/// <returns></returns>
		protected virtual bool ProcessThisFile(string image)
		{
			return true;
		}

		/// <summary>
		/// Returns if a line shall be skipped, like when it is not for an image.
		/// </summary>
		/// <param name="line"></param>
		/// <returns></returns>
		protected virtual bool SkipLine(int iLine, String line)
		{
			return false;
		}

		/// <summary>
		/// Read all source information
		/// </summary>
		/// <param name="path"></param>
		/// <param name="pictureCallback"></param>
		public virtual void Read(string path, Action<PictureMeta> pictureCallback)
		{
			// Rejected paths are silently skipped, with no callback.
			if (!ProcessThisFile(path))
				return;
            CurrentFile = path;

			using (var memory = new MemoryMappedStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				var read = new StreamReader(memory);
				var delimiter = GetDelimiter(ref read);
				int iLine = 0, picNum = 0;
				int iColumnCount = -1;
				while (!read.EndOfStream)
				{
					var line = read.ReadLine();
					
					// The line index counts every physical line, including empty and skipped ones,
					// but not the consumed header.
					if (SkipLine(iLine++, line))
						continue;
					if (string.IsNullOrEmpty(line))
					{
						continue;
					}
					
					RepairLine(ref line);

					var values = line.Split(delimiter);
                    // The first data line sets the expected column count. Later lines with a
                    // different count are dropped silently.
                    if (iColumnCount == -1)
                        iColumnCount = values.Length; //first line read with FirstLineIsColumnNames = false option
                    else if (values.Length != iColumnCount)
                    {
                        continue;
                    }

					var panoramaImage = GetFileNameFromString(GetCleanValue(values,IdxFileName));
					DateTime date = new DateTime();
					if (IdxDate != -1)
					{
						string post = null;
						if (IdxDateMicro != -1)
							post = GetCleanValue(values, IdxDateMicro);
						// A comma decimal separator is turned into a dot for the seconds; the
						// microsecond string is passed on unchanged.
						date = GetDateTimeFromString(GetCleanValue(values, IdxDate).Replace(',', '.'), post);
					}

					double posX; 
					double posY;
					double posZ;
					// TryParse results are ignored, so an unparsable or missing value becomes 0
					// instead of failing.
					double.TryParse(GetCleanValue(values, IdxPositionX).Replace(',', '.'),
						NumberStyles.Any, CultureInfo.InvariantCulture, out posX);
					double.TryParse(GetCleanValue(values, IdxPositionY).Replace(',', '.'),
						NumberStyles.Any, CultureInfo.InvariantCulture, out posY);
					if (IdxPositionZ != -1)
						double.TryParse(GetCleanValue(values, IdxPositionZ).Replace(',', '.'),
							NumberStyles.Any, CultureInfo.InvariantCulture, out posZ);
					else
						posZ = 0;

				    GetFinalXYZ(ref posX, ref posY, ref posZ);

					float attRoll;
					float attPitch;
					float attYaw;
					float attZ2;
					if (IdxAttitudeRoll != -1)
						float.TryParse(GetCleanValue(values, IdxAttitudeRoll).Replace(',', '.')
							, NumberStyles.Any, CultureInfo.InvariantCulture, out attRoll);
					else
						attRoll = 0;
					if (IdxAttitudePitch != -1)
						float.TryParse(GetCleanValue(values, IdxAttitudePitch).Replace(',', '.')
							, NumberStyles.Any, CultureInfo.InvariantCulture, out attPitch);
					else
						attPitch = 0;
					if (IdxAttitudeYaw != -1)
						float.TryParse(GetCleanValue(values, IdxAttitudeYaw).Replace(',', '.')
							, NumberStyles.Any, CultureInfo.InvariantCulture, out attYaw);
					else
						attYaw = 0;
					if (IdxAttitudeZ2 != -1)
						float.TryParse(GetCleanValue(values, IdxAttitudeZ2).Replace(',', '.')
							, NumberStyles.Any, CultureInfo.InvariantCulture, out attZ2);
					else
						attZ2 = 0;

					// Picture numbers count only accepted lines, so they stay consecutive even
					// when lines are skipped.
					var pic = new PictureMeta(picNum++);
					pic.FileName = GetRelativeFileName(panoramaImage);
					pic.VariantName = GetVariantName(panoramaImage, values);
					pic.Date = date;
					pic.PositionX = posX;
					pic.PositionY = posY;
					pic.PositionZ = posZ;

                    // Runs after the position is set on pic, because overrides read
                    // pic.PositionX/Y, and runs before the radian conversion, so overrides see the
                    // raw units.
                    GetFinalYawPitchRoll(pic, ref attRoll, ref attPitch, ref attYaw, ref attZ2, values);

				    
				    if (AttitudeAnglesAreRadian)
				    {
                        pic.Yaw = (float)attYaw;
				        pic.Pitch = (float)attPitch;
				        pic.Roll = (float)attRoll;
				        pic.Yaw2 = (float)attZ2;
				    }
				    else
				    {
				        pic.Yaw = MathHelper.DegreesToRadians(attYaw);
				        pic.Pitch = MathHelper.DegreesToRadians(attPitch);
				        pic.Roll = MathHelper.DegreesToRadians(attRoll);
				        pic.Yaw2 = MathHelper.DegreesToRadians(attZ2);
				    }
					pictureCallback.Invoke(pic);
				}
			}
		}
		
		/// <summary>
		/// Inheriters allow to specify a unique variant name using the source file name,
		/// and lineValues
		/// </summary>
		/// <param name="fileNameOrig"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		protected virtual string GetVariantName(string fileNameOrig, string[] values)
		{
			return null;
		}

        ///<param name="pic"></param>
        ///<param name="line"></param>
        ///<param name="attRoll"></param>
        ///<param name="attPitch"></param>
        ///<param name="attYaw"></param>
        ///<param name="attZ2"></param>
	    protected virtual void GetFinalYawPitchRoll(PictureMeta pic, ref float attRoll, ref float attPitch, ref float attYaw, ref float attZ2,
            string[] line)
	    {}

        /// <summary>
        /// Manchmal muessen wir was am X,Y,Zustand aendern..
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="Z"></param>
        protected virtual void GetFinalXYZ(ref double X, ref double Y, ref double Z)
	    {}


		#region non abstract, non virtual Functions


		/// <summary>
		/// Gives us the ability to fix broken lines.
		/// </summary>
		/// <param name="line"></param>
		protected virtual void RepairLine (ref string line)
		{ 

		}

		/// <summary>
		/// Gibt einen um das Minus-Zeichen bereinigten Wert zurueck (Angeblich sehen Minus aber anders aus)
		/// </summary>
		/// <param name="values"></param>
		/// <param name="idx"></param>
		/// <returns></returns>
		protected static string GetCleanValue(string[] values, int idx)
		{
			// An out-of-range index yields an empty string, which later parses to 0; a debugger
			// breaks here when one is attached.
			if (values == null || idx < 0 || idx >= values.Length)
			{
				if (Debugger.IsAttached)
					Debugger.Break();
				return "";
			}
			// Removes en dash characters anywhere in the value, not only a leading one.
			return values[idx].Replace("–", "");
		}


		#endregion
	}
}
