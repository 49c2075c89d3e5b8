/*
 * Renders flat views out of a 360-degree panorama image by running the external nona program once
 * per requested view. generateImages reads the input's pixel size, makes a private temp directory,
 * then dequeues each OutputParameter in turn. For each one, GenerateConfigFile writes a nona
 * script from its angle range, nona runs on that script, and the script is deleted before the
 * finished callback fires. The pixel size must be read before any script is written, because
 * GenerateConfigFile uses it. The matrix helpers turn the centre of each range into the roll,
 * pitch and yaw given for the source image.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Media.Imaging;
using SlimMath;
using System.Collections.Generic;
using System.Globalization;
namespace PanoramaFlatten
{
    /// <summary>
    /// Each worker is used once: generateImages empties the queue, so a second call renders nothing
    /// but still reads the image and reports success.
    /// </summary>
    class PanoramaFlattenWorker
    {
        /// <summary>
        /// Items come off in the order of the constructor's list, and each is removed before it is
        /// rendered.
        /// </summary>
        private Queue<OutputParameter> queuedParameters;
        private string inputImage;
        private PanoramaFlatter.finishedDelegate finishedDelegate;
        private PanoramaFlatter.generationStopped stoppedDelegate;
        private bool continueOnError;

        /// <summary>
        /// Filled in by generateImages from the decoded image header; GenerateConfigFile reads
        /// these values for the default output width and the script's source line.
        /// </summary>
        private int inputImageWidth;
        private int inputImageHeight;

        /// <summary>
        /// Kept as a field so Stop, called from another thread, can reach the nona run in progress.
        /// </summary>
        private Process nonaProcess;

        // Debian's hugin-tools puts nona on PATH; SetNonaPath points at another copy.
        public static string nonaPath = "nona";

        /// <summary>
        /// The caller's list is copied into a new queue, so dequeuing later does not shrink that
        /// list.
        /// </summary>
        public PanoramaFlattenWorker(string inputImage, List<OutputParameter> parameters, PanoramaFlatter.finishedDelegate finishedDelegate, PanoramaFlatter.generationStopped stoppedDelegate, bool continueOnError)
        {
            this.queuedParameters = new Queue<OutputParameter>();
            foreach (OutputParameter param in parameters)
            {
                this.queuedParameters.Enqueue(param);
            }
            this.inputImage = inputImage;
            this.finishedDelegate = finishedDelegate;
            this.stoppedDelegate = stoppedDelegate;
            this.continueOnError = continueOnError;
        }

        /// <summary>
        /// Kills only the current nona run and does not empty the queue, so generateImages goes on
        /// with the next item once WaitForExit returns.
        /// </summary>
        public void Stop()
        { 
            if (nonaProcess != null && !nonaProcess.HasExited)
			{
				nonaProcess.Kill();
			} 
        }

        /// <summary>
        /// Returns false if any item failed. A missing or unreadable input, or a temp directory
        /// that can't be made, throws IOException before any callback is called.
        /// </summary>
        public bool generateImages()
        {
			bool success = true;

			if (File.Exists(inputImage))
			{
				try
				{
					using (FileStream fs = File.OpenRead(inputImage))
					{
						// Only the first frame's pixel size is read, and the stream is closed as
						// soon as the using block ends.
						BitmapDecoder decoder = BitmapDecoder.Create(fs, BitmapCreateOptions.IgnoreColorProfile, BitmapCacheOption.Default);
						inputImageHeight = decoder.Frames[0].PixelHeight;
						inputImageWidth = decoder.Frames[0].PixelWidth;
					}
				}
				catch (Exception)
				{
                    // Any decoder error becomes this IOException, and the original exception is
                    // dropped.
                    throw new IOException("Can't read input image");
				}
			}
			else
			{
                throw new IOException("Input image doesn't exist!");
			}

            // A random name gives each run its own directory, so parallel workers don't overwrite
            // each other's script.
            string tempdir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			try
			{
				Directory.CreateDirectory(tempdir);
			}
			catch (Exception)
			{
                throw new IOException("Can't create temp dir");
			}

			try
			{
				while (queuedParameters.Count > 0)
				{
					bool curSuccess = true;
					OutputParameter outparam = queuedParameters.Dequeue();

                    // The same script name is reused for every item; the finally below removes it
                    // before the next item writes it again.
                    string configFile = Path.Combine(tempdir, "nonaConfig.txt");

                    GenerateConfigFile(configFile, outparam);
					try
					{
						try
						{
							ProcessStartInfo psi = new ProcessStartInfo(nonaPath);
							// The arguments are placed as script, then output, then input: the {2}
							// and {1} slots put the output file before the input image.
							psi.Arguments = string.Format("-c \"{0}\" -o \"{2}\" \"{1}\"", configFile, inputImage, outparam.outputFile);
							psi.CreateNoWindow = true;
							psi.UseShellExecute = false;
							psi.WindowStyle = ProcessWindowStyle.Hidden;
							// Only an exception from starting or waiting marks the item failed;
							// nona's exit code is not read.
							using (nonaProcess = Process.Start(psi))
							{
								nonaProcess.WaitForExit();
							}
						}
						catch (Exception)
						{
							curSuccess = false;
							success = false;
							if (!continueOnError)
							{
								// Returning here skips both callbacks and leaves any later items
								// in the queue; the finally blocks still delete the script and the
								// temp directory.
								return false;
							}
						}
					}
					finally
					{
						if (File.Exists(configFile))
						{
							File.Delete(configFile);
						}
					}
					// When run on a thread, this callback fires on the worker thread, once per
					// item that was processed.
					if (finishedDelegate != null) finishedDelegate(curSuccess, outparam.outputFile);
				}
				// Fires only when the loop runs to the end, not on the early return above.
				if (stoppedDelegate != null) stoppedDelegate(success);
			}
			catch (Exception)
			{
                throw;
			}
			finally
			{
				if (Directory.Exists(tempdir))
				{
					// The delete is recursive, so the temp directory goes away even if nona left
					// files in it.
					Directory.Delete(tempdir, true);
				}
			}

			return success;
        }
        
        /// <summary>
        /// The entry point for a worker thread. IOException is the only exception type caught here.
        /// </summary>
        public void run()
        {
            try
            {
                generateImages();
            }
            catch (IOException)
            {
                // On its own thread an error such as an unreadable input ends the run here.
                if (stoppedDelegate != null) stoppedDelegate(false);
            }
        }

        /// <summary>
        /// Combines a pitch rotation and a yaw rotation into one matrix, then reads it back as yaw,
        /// pitch and roll in degrees, which is the form the script's source line takes.
        /// </summary>
        private void CalculateYawPitchRoll(float yaw, float pitch, out float _yaw, out float _pitch, out float _roll)
        {
            Matrix mXBase = Matrix.RotationYawPitchRoll(0, DegreeToRad(pitch), 0);
            Matrix mYBase = Matrix.RotationYawPitchRoll(DegreeToRad(yaw), 0, 0);
            Matrix mNew = mYBase*mXBase;
            toEulerianAngle(mNew, out _yaw, out _pitch, out _roll);

            _yaw = RadToDegree(_yaw);
            _pitch = RadToDegree(_pitch);
            _roll = RadToDegree(_roll);
        }

        /// <summary>
        /// Writes a script with a p line for the output, an m line, an i line for the source, and a
        /// closing v block. Numbers are written with en-US culture so the decimal mark is always a
        /// dot.
        /// </summary>
        private void GenerateConfigFile(string configFile, OutputParameter outputParameter)
        {
            if (File.Exists(configFile))
            {
                File.Delete(configFile);
            }

            try
			{
                using (StreamWriter config = new StreamWriter(File.Create(configFile)))
				{
					string format = "";
					switch (outputParameter.format)
					{
					case OutputFormat.JPEGQ95:
						format = "JPEG q95";
						break;
					case OutputFormat.JPEGQ90:
						format = "JPEG q90";
						break;
					case OutputFormat.JPEGQ80:
						format = "JPEG q80";
						break;
					case OutputFormat.JPEGQ60:
						format = "JPEG q60";
						break;
					case OutputFormat.JPEGQ100:
						format = "JPEG q100";
						break;
					case OutputFormat.PNG:
						format = "PNG";
						break;
					case OutputFormat.TIFF:
						format = "TIFF";
						break;
					case OutputFormat.jpeg:
						format = "JPEG";
						break;
					}

					int outputWidth = outputParameter.outputWidth;
					int outputHeight = 0;

					float verticalDegree = 0;
					float horizontalDegree = 0;

					// Each span is the absolute difference of its two angles, folded to at most
					// 180 degrees so the shorter way round is used. For example, left 340 and
					// right 20 differ by 320, which folds to 40.
					if (outputParameter.bottomAngle < outputParameter.topAngle)
					{
						verticalDegree = outputParameter.topAngle - outputParameter.bottomAngle;
					}
					else
					{
						verticalDegree = outputParameter.bottomAngle- outputParameter.topAngle;
					}

					if (outputParameter.rightAngle < outputParameter.leftAngle)
					{
						horizontalDegree = outputParameter.leftAngle - outputParameter.rightAngle;
					}
					else
					{
						horizontalDegree = outputParameter.rightAngle - outputParameter.leftAngle;
					}

					if (horizontalDegree > 180)
					{
						horizontalDegree = 360 - horizontalDegree;
					}
					if (verticalDegree > 180)
					{
						verticalDegree = 360 - verticalDegree;
					}

					if (outputWidth <= 0)
					{
						// The input is taken to cover 360 degrees across its width. A 3600-pixel
						// input with a 40-degree span gives 3600 × 40/360 = 400 pixels.
						outputWidth = System.Convert.ToInt32(inputImageWidth * (horizontalDegree / 360.0f));
					}
					// Height keeps the same pixels per degree as the width: 400/40 × 40 = 400. A
					// zero horizontal span gives infinity or NaN here, and the ToInt32 conversion
					// then throws, which surfaces as the IOException below.
					outputHeight = System.Convert.ToInt32((outputWidth / horizontalDegree)*verticalDegree);

					// In the script, v is the horizontal field of view in degrees, and n holds the
					// output format.
					string outputSetter = string.Format("p n\"{3}\" w{0} h{1} v{2} f0 b0", new object[]
					{
						outputWidth,
						outputHeight,
						horizontalDegree.ToString(new System.Globalization.CultureInfo("en-US", false)),
						format
					});

					config.WriteLine(outputSetter);
					config.WriteLine("m g1 f0");

					float roll = 0;

					// Moves the right edge by 360 when the range crosses 0/360, so the midpoint
					// falls inside the range: left 20, right 340 become 20 and -20; left 340,
					// right 20 become 340 and 380.
					if (outputParameter.leftAngle < outputParameter.rightAngle && outputParameter.rightAngle - outputParameter.leftAngle > 180)
					{
						// These assignments change the passed OutputParameter's rightAngle, which
						// is read again just below to find the midpoint.
						outputParameter.rightAngle = outputParameter.rightAngle - 360;
					}
					else if (outputParameter.rightAngle < outputParameter.leftAngle && outputParameter.leftAngle - outputParameter.rightAngle > 180)
					{
						outputParameter.rightAngle = outputParameter.rightAngle + 360;
					}

					if (outputParameter.bottomAngle < outputParameter.topAngle && outputParameter.bottomAngle - outputParameter.topAngle > 180)
					{
						outputParameter.bottomAngle = outputParameter.bottomAngle - 360;
					}

					// The centre of the range becomes the view direction. With left 340 and right
					// 380, yaw is 360. With top 10 and bottom 50, pitch is 30.
					float yaw = (outputParameter.rightAngle + outputParameter.leftAngle) / 2;
					float pitch = (outputParameter.topAngle + outputParameter.bottomAngle) / 2;
                    CalculateYawPitchRoll(yaw, pitch, out yaw, out pitch, out roll);

                    string inputImagePath = Path.GetFullPath(inputImage);
                    // The source is described as a 360-degree equirectangular image (f4 v360) at
                    // its real pixel size, with the rotation found above. Its full path is used
                    // because nona is given only the script.
                    string srcImage = string.Format("i w{0} h{1} f4 r{2} p{3} y{4} v360  u10 n\"TIFF_m \\\"{5}\\\"\"", new object[]
					{
						inputImageWidth,
						inputImageHeight,
						roll.ToString("F6", new System.Globalization.CultureInfo("en-US", false)),
						pitch.ToString("F6", new System.Globalization.CultureInfo("en-US", false)),
						yaw.ToString("F6", new System.Globalization.CultureInfo("en-US", false)),
						inputImagePath
					});

                    config.WriteLine(srcImage);
					config.WriteLine("v");
					config.WriteLine("  a0");
					config.WriteLine("  b0");
					config.WriteLine("  c1,0");
					config.WriteLine("  d0");
					config.WriteLine("  e0");
					config.WriteLine("");
				}
			}
			catch (Exception)
			{
                // Any failure while writing, including a size overflow, becomes this IOException.
                throw new IOException("Can't write config file");
			}
        }

        static float dot(Vector3 a, Vector3 b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        /// <summary>
        /// Finds yaw from the forward axis projected onto the XZ plane. It then undoes that yaw and
        /// finds pitch from the forward axis, then undoes the pitch and finds roll from the side
        /// axis. Acos gives 0 to π only, so the sign tests mirror yaw and roll into π to 2π and
        /// negate pitch.
        /// </summary>
        private static void toEulerianAngle(Matrix m, out float yaw, out float pitch, out float roll)
        {
            Vector3 forwardAxis = new Vector3(0, 0, 1);
            Vector3 sideAxis = new Vector3(1, 0, 0);

            Vector4 rv = Vector3.Transform(forwardAxis, m);
            Vector3 rvN = new Vector3(rv.X, rv.Y, rv.Z);
            rvN.Y = 0;
            rvN.Normalize();

            yaw = (float)Math.Acos(dot(forwardAxis, rvN));
            if (rvN.X < 0)
            {
                yaw = (float)(2 * Math.PI - yaw);
            }
            Matrix undoYaw = Matrix.RotationYawPitchRoll(-yaw, 0, 0);

            m = m * undoYaw;

            rv = Vector3.Transform(forwardAxis, m);
            rvN = new Vector3(rv.X, rv.Y, rv.Z);
            forwardAxis.Normalize();
            rvN.Normalize();

            pitch = (float)Math.Acos(dot(forwardAxis, rvN));
            if (rvN.Y > 0)
            {
                pitch = pitch * (-1);
            }

            Matrix undoPitch = Matrix.RotationYawPitchRoll(0, -pitch, 0);

            m = m * undoPitch;

            rv = Vector3.Transform(sideAxis, m);
            Vector3 rvT = new Vector3(rv.X, rv.Y, rv.Z);

            sideAxis.Normalize();
            rvT.Normalize();

            roll = (float)Math.Acos(dot(sideAxis, rvT));
            if (rvT.Y < 0)
            {
                roll = (float)(2 * Math.PI - roll);
            }
        }

        private static double DegreeToRad(double deg)
        {
            return (deg * (Math.PI / 180.00));
        }

        private static float DegreeToRad(float deg)
        {
            return (float)(deg * (Math.PI / 180.00));
        }

        private static double RadToDegree(double rad)
        {
            return (rad * (180.00 / Math.PI));
        }

        private static float RadToDegree(float rad)
        {
            return (float)(rad * (180.00 / Math.PI));
        }

        /// <summary>
        /// Uses a fixed tolerance of 0.5, so 1.0 and 1.4 compare equal but 1.0 and 1.5 do not.
        /// </summary>
        private bool floatEqual(float a, float b)
        {
            float epsilon = 0.5f;

            float diff = Math.Abs(a - b);

            if (a == b)
            { // shortcut, handles infinities
                return true;
            }
            return diff < epsilon;
        }
    }
}
