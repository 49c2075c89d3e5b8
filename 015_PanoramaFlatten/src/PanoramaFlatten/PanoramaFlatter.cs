/*
 * Gives callers an input image path and four ways to render views from it: one view or a list,
 * either waiting for the result or on a background thread. Every method builds OutputParameter
 * items and hands them to a new PanoramaFlattenWorker. The synchronous methods rethrow IOException
 * and turn any other exception into false. The asynchronous ones report through the
 * finishedDelegate and generationStopped callbacks, which run on the worker thread. SetNonaPath
 * changes the nona executable for every worker created afterwards.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;

namespace PanoramaFlatten
{
    public class PanoramaFlatter
    {
        public delegate void finishedDelegate(bool success, string outputImage);
        public delegate void generationStopped(bool success);

        private string inputImage;

        /// <summary>
        /// Holds only the thread of the most recent async call; each call overwrites it.
        /// </summary>
        private Thread workerThread;

        public PanoramaFlatter()
        {
            
        }

        public PanoramaFlatter(string inputImage)
        {
            InputImage = inputImage;
        }
     
        /// <summary>
        /// Passing imageWidth 0 or less lets the worker derive the width from the input image.
        /// </summary>
        public bool GenerateFlattenedImage(float leftAngle, float rightAngle, float topAngle, float bottomAngle, string outputImage, OutputFormat format, int imageWidth = 0)
        {
            OutputParameter param = new OutputParameter();
            try
            {
                // Horizontal angles are shifted by 180, and only results of 360 or more are
                // wrapped. Left −10 becomes 170, and left 200 becomes 380, which wraps to 20.
                param.leftAngle = leftAngle + 180.0f;
                param.rightAngle = rightAngle + 180.0f;
                if (param.leftAngle >= 360)
                {
                    param.leftAngle -= 360;
                }
                if (param.rightAngle >= 360)
                {
                    param.rightAngle -= 360;
                }
                param.topAngle = topAngle;
                param.bottomAngle = bottomAngle;
                param.outputFile = outputImage;
                param.format = format;
                param.outputWidth = imageWidth;
                List<OutputParameter> parameters = new List<OutputParameter>();
                parameters.Add(param);
                PanoramaFlattenWorker worker = new PanoramaFlattenWorker(inputImage, parameters, null, null, false);

                return worker.generateImages();
            }
            catch (IOException)
            {
                throw;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void GenerateFlattenedImageAsync(float leftAngle, float rightAngle, float topAngle, float bottomAngle, string outputImage, OutputFormat format, finishedDelegate finishedDelegate, int imageWidth = 0)
        {
            try
            {
                OutputParameter param = new OutputParameter();
                param.leftAngle = leftAngle;
                param.rightAngle = rightAngle;
                param.topAngle = topAngle;
                param.bottomAngle = bottomAngle;
                param.outputFile = outputImage;
                param.format = format;
                param.outputWidth = imageWidth;
                List<OutputParameter> parameters = new List<OutputParameter>();
                parameters.Add(param);
                // No stopped callback is given, so an IOException inside the thread ends the run
                // without any report.
                PanoramaFlattenWorker worker = new PanoramaFlattenWorker(inputImage, parameters, finishedDelegate, null, false);
                workerThread = new Thread(worker.run);
                // A background thread does not keep the process alive, so the caller must wait for
                // the callbacks itself.
                workerThread.IsBackground = true;
                workerThread.Start();
            }
            catch (IOException)
            {
                throw;
            }
            catch (Exception)
            {
            }
        }

        public bool GenerateFlattenedImages(List<OutputParameter> parameters, bool continueOnError = false)
        {
            try
            {
                PanoramaFlattenWorker worker = new PanoramaFlattenWorker(inputImage, parameters, null, null, continueOnError);

                return worker.generateImages();
            }
            catch (IOException)
            {
                throw;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void GenerateFlattenedImagesAsync(List<OutputParameter> parameters, finishedDelegate finished, generationStopped stopped, bool continueOnError = false)
        {
            try
            {
                PanoramaFlattenWorker worker = new PanoramaFlattenWorker(inputImage, parameters, finished, stopped, continueOnError);
                workerThread = new Thread(worker.run);
                workerThread.IsBackground = true;
                workerThread.Start();
            }
            catch (IOException)
            {
                throw;
            }
        }

        /// <summary>
        /// The path must name an existing file, or IOException is thrown and the previous path is
        /// kept. The path is static and is read when each nona run starts.
        /// </summary>
        public static void SetNonaPath(string nona)
        {
            if (File.Exists(nona))
            {
                PanoramaFlattenWorker.nonaPath = nona;
            }
            else
            {
                throw new IOException("Can't set Nona path");
            }
        }

        /// <summary>
        /// The path is not checked here; a missing file is only reported when generation runs.
        /// </summary>
        public string InputImage
        {
            get { return inputImage; }
            set { inputImage = value; }
        }
    }
}
