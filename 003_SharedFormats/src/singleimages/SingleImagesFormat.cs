/*
 * Reads and writes a binary metadata file for exported single images, tagged at its start by an
 * ASCII version string. Save chooses a format version from its argument, the loaded tag or
 * SAVE_VERSION, and only version 1.0 is written, by Save_1_0. Save_1_0 rebuilds Sensors from the
 * images, writes each sensor name once and stores a sensor index per image. Load accepts a file or
 * a folder and reads the tag, sensors and image records in the order Save_1_0 writes them,
 * appending to Images. CheckCount limits each count read to what the remaining bytes can hold.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using Shared.Core;


namespace Shared.Formats.singleimages
{
	public class SingleImagesMetaData
	{
        /// <summary>
        /// Only Load sets this, so it stays null on an instance that was never loaded.
        /// </summary>
        private string _LoadedMagicNumber;
        public string LoadedMagicNumber
        {
            get => _LoadedMagicNumber;
            private set => _LoadedMagicNumber = value;
        }


        /// <summary>
        /// Strips "IMGPOS" and parses the rest invariantly, so "IMGPOS1.0" gives 1.0; with nothing
        /// loaded it also returns 1.0, and a non-numeric remainder makes Double.Parse throw.
        /// </summary>
        public double LoadedMagicNumberDouble
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(LoadedMagicNumber))
                    return Double.Parse(LoadedMagicNumber.Replace(MagicNumberPrefix, ""), CultureInfo.InvariantCulture);

                return 1.0;
            }
        }


        public const float DEFAULT_SAVE_VERSION = 1.0f;

		/// <summary>
		/// Starts at DEFAULT_SAVE_VERSION, is replaced by the version Load parses, and is what Save
		/// uses when no version is passed.
		/// </summary>
		public float SAVE_VERSION;

        /// <summary>
        /// Written as raw ASCII chars with no length prefix, so Load reads back exactly this many
        /// characters.
        /// </summary>
        public const string MagicNumber1_0 = "IMGPOS1.0";
        /// <summary>
        /// The magic number without its version.
        /// </summary>
        private const string MagicNumberPrefix = "IMGPOS";

        /// <summary>
        /// Folder beside the model that holds the exported single images and their metadata.
        /// </summary>
        public const string strExportFolderName = "singleimages";

        public List<SingleImage> Images;

        /// <summary>
        /// Replaced on every Save_1_0 and Load, so it always matches the last file written or read.
        /// </summary>
        public string[] Sensors;

		public SingleImagesMetaData()
		{
			SAVE_VERSION = DEFAULT_SAVE_VERSION;
			Images = new List<SingleImage>();
            Sensors = new string[0];
		}

		public void Save(string file, float? saveVersion = null)
		{

            if (!Directory.Exists( Path.GetDirectoryName(Path.GetFullPath(file))) )
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));


            // Any argument other than exactly 1.0f is rejected further down with
            // NotSupportedException.
            float currentSaveVersion = 0.0f;

            if (saveVersion == null) // Auto-select which save-version to use
            {
                currentSaveVersion = SAVE_VERSION;

                // Whatever remains after removing the full 1.0 tag is tried as a version; after
                // loading "IMGPOS1.0" nothing remains, TryParse fails and SAVE_VERSION is used.
                if (!String.IsNullOrEmpty(LoadedMagicNumber))
                if (!float.TryParse(LoadedMagicNumber.Replace(MagicNumber1_0, ""), NumberStyles.Any, CultureInfo.InvariantCulture, out currentSaveVersion))
                    currentSaveVersion = SAVE_VERSION;
            }
            else
                currentSaveVersion = saveVersion.Value;


            if (currentSaveVersion == 1.0f)
            {
                Save_1_0(file);
            }
            else
                throw new NotSupportedException();
        }

        
        /// <summary>
        /// Sensor names are collected in first-seen order, and each name's index is its position;
        /// images with sensors A, B, A give Sensors [A, B] and indices 0, 1, 0.
        /// </summary>
        private void Save_1_0(string file)
        {
            // Sensors
            Dictionary<string, int> mapSensors = new Dictionary<string, int>();
            List<string> SensorList = new List<string>();

            foreach (SingleImage img in this.Images)
                if (img.Sensor != null)
                    if (!mapSensors.ContainsKey(img.Sensor))
                    {
                        mapSensors.Add(img.Sensor, mapSensors.Count);
                        SensorList.Add(img.Sensor);
                    }
            this.Sensors = SensorList.ToArray();



            using (FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                // With ASCII encoding, any non-ASCII character in a name or sensor string is
                // written as '?'.
                BinaryWriter writer = new BinaryWriter(stream, System.Text.Encoding.ASCII);

                // 1. magic number
                writer.Write(MagicNumber1_0.ToCharArray());

                // 2. sensors
                UInt32 nSensors = (UInt32)Sensors.Length;
                // The count comes first, then each name as a length-prefixed string, which is the
                // layout Load expects.
                writer.Write(nSensors);
                foreach (string sensor in Sensors)
                    writer.Write(sensor);


                // 3. images
                UInt32 nImages = (UInt32)Images.Count;
                writer.Write(nImages);

                foreach (var img in Images)
                {
                    writer.Write(img.RouteNr);
                    // Backslashes become forward slashes; Name and PanoramaIndex must be non-null,
                    // because both are dereferenced here.
                    writer.Write(img.Name.Replace('\\', '/'));

                    int nSensor;
                    // A missing sensor is stored as -1, which Load turns into an empty string.
                    if (img.Sensor == null || !mapSensors.TryGetValue(img.Sensor, out nSensor))
                        nSensor = -1;
                    writer.Write(nSensor);

                    writer.Write(img.PanoramaIndex.Length);
                    foreach (int p in img.PanoramaIndex)
                        writer.Write(p);

                    writer.Write(img.bUndistored);

                    {
                        // CoreTools converts the timestamp to a Unix-time double, and Load
                        // reverses this with CoreTools.DateTimeFromUnixTime.
                        double dTime = CoreTools.UnixTime64FromDateTime(img.Timestamp);
                        writer.Write(dTime);
                    }

                    writer.Write(img.PositionX);
                    writer.Write(img.PositionY);
                    writer.Write(img.PositionZ);

                    // A null array is written as count 0, so it comes back from Load as an empty
                    // array, not null.
                    writer.Write((img.Orientations != null) ? img.Orientations.Length : 0);
                    if (img.Orientations!=null)
                        foreach (float nOrient in img.Orientations)
                            writer.Write(nOrient);

                }

                // Flushing pushes buffered bytes into the stream before the using block disposes
                // it.
                writer.Flush();
            }
        }


        /// <summary>
        /// The metadata file in a folder, as Load looks for it: "projectPhoto.dat" or
        /// "projektphoto.dat" (the second wins when both exist); null when neither is there.
        /// </summary>
        public static string FindMetadataFilename(string folder)
        {
            string file = null;
            if (File.Exists(Path.Combine(folder, "projectPhoto.dat")))
                file = Path.Combine(folder, "projectPhoto.dat");
            if (File.Exists(Path.Combine(folder, "projektphoto.dat")))
                file = Path.Combine(folder, "projektphoto.dat");
            return file;
        }

        /// <summary>
        /// Returns the path that was actually read; a non-file path is treated as a folder, and
        /// "projektphoto.dat" wins when both names exist.
        /// </summary>
        public string Load(string file)
		{
            if (!CoreTools.IsFile(file))
            {
                if (File.Exists(Path.Combine(file, "projectPhoto.dat")))
                    file = Path.Combine(Path.Combine(file, "projectPhoto.dat"));

                if (File.Exists(Path.Combine(file, "projektphoto.dat")))
                    file = Path.Combine(Path.Combine(file, "projektphoto.dat"));
            }


            if ( (string.IsNullOrEmpty(file)) )
                throw new FileNotFoundException("ProjectPhoto datei nicht in ausgewähltem Verzeichnis gefunden.");


            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
			using (BinaryReader reader = new BinaryReader(stream, System.Text.Encoding.ASCII))
			{
				// 1. magic number
				char[] magic = reader.ReadChars(MagicNumber1_0.Length);
                // The tag is kept before the version is parsed, so it is set even when parsing
                // throws.
                LoadedMagicNumber = new string(magic);
                // Parses the version after "IMGPOS"; an unknown tag that has none throws here.
                SAVE_VERSION = float.Parse(LoadedMagicNumber.Replace(MagicNumberPrefix, ""), CultureInfo.InvariantCulture);

                // Only the exact 1.0 tag is readable; any other tag that still parses as a number
                // reaches the default case and throws.
                switch (LoadedMagicNumber)
                {
                    case MagicNumber1_0:
                        // 2. sensors
                        UInt32 nSensors = reader.ReadUInt32();
                        // A length-prefixed string needs at least one byte, so 100 remaining bytes
                        // allow at most 100 sensors.
                        CheckCount(stream, nSensors, 1);
                        Sensors = new string[nSensors];
                        for (int i = 0; i < nSensors; i++)
                            Sensors[i] = reader.ReadString();

                        // 3. images
                        UInt32 nImages = reader.ReadUInt32();
                        // The image count is not bounded up front; a truncated file ends with
                        // BinaryReader throwing when it runs out of bytes.
                        for (int iImg = 0; iImg < nImages; iImg++)
                        {
                            SingleImage si = new SingleImage();
                            si.RouteNr = reader.ReadInt32();
                            si.Name = reader.ReadString();

                            int nSensor = reader.ReadInt32();
                            // Indices outside the sensor table, including the -1 written for no
                            // sensor, become an empty string.
                            if (nSensor >= 0 && nSensor < Sensors.Length)
                                si.Sensor = Sensors[nSensor];
                            else
                                si.Sensor = "";

                            int nPan = reader.ReadInt32();
                            // Each entry takes four bytes, so a count is rejected if the remaining
                            // bytes cannot hold that many ints.
                            CheckCount(stream, nPan, sizeof(int));
                            si.PanoramaIndex = new int[nPan];
                            for (int i = 0; i < nPan; i++)
                                si.PanoramaIndex[i] = reader.ReadInt32();

                            si.bUndistored = reader.ReadBoolean();
                            si.Timestamp = CoreTools.DateTimeFromUnixTime(reader.ReadDouble());
                            si.PositionX = reader.ReadDouble();
                            si.PositionY = reader.ReadDouble();
                            si.PositionZ = reader.ReadDouble();
                            int nOrientations = reader.ReadInt32();
                            CheckCount(stream, nOrientations, sizeof(float));
                            si.Orientations = new float[nOrientations];
                            for (int i = 0; i < si.Orientations.Length; i++)
                                si.Orientations[i] = reader.ReadSingle();

                            // Images are appended, so records already in the list are kept and
                            // loading twice into one instance duplicates them.
                            Images.Add(si);
                        }
                        break;


                    default:
                        throw new Exception("Error, unknown magic number format: " + LoadedMagicNumber);
                }

			}

            return file;
        }


        /// <summary>
        /// Rejects negative counts and counts larger than the remaining bytes divided by the
        /// minimum element size; with 10 bytes left and size 4, anything above 2 throws.
        /// </summary>
        private static void CheckCount(Stream stream, long count, int minElementSize)
        {
            if (count < 0 || count > (stream.Length - stream.Position) / minElementSize)
                throw new InvalidDataException("Invalid element count in file: " + count);
        }
    }



    /// <summary>
    /// One image record, whose fields are written and read in the order Save_1_0 and Load use.
    /// </summary>
    public class SingleImage
    {
        public string Name { get; set; }

        public int RouteNr;

        public int[] PanoramaIndex;

        public bool bUndistored;

        public string Sensor { get; set; }


        public DateTime Timestamp;

        public double PositionX;
        public double PositionY;
        public double PositionZ;

        public float[] Orientations;


        public override string ToString()
        {
            // Returns the name, so lists and debuggers show images by their relative path.
            return Name;
        }
    }

}
