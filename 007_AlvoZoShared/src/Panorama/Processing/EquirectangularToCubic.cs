/*
 * Cuts an equirectangular panorama into six cube faces and writes each as an image, optionally
 * handing it to DeepZoomTiler and deleting the flat file afterwards. processImageFile prepares the
 * output folder, loads the panorama into the static ImageBuffer, and derives face size and field
 * of view from the panorama width. For each face it then sets a view direction, lets Equi2Rect
 * sample into one reused pixel array, and wraps that array as a Bitmap to save it. Interpolation,
 * overlap and verbosity come from static fields nothing here changes, so runs use bilinear
 * sampling and a one-pixel overlap.
 */
using System;
using System.Linq;
using AlvoZo.PANOProcess.Panorama.rect;
using AlvoZo.PANOProcess.Panorama;
using System.IO;
using AlvoZo.Shared.Classes;
using log4net;
using Shared.Core.Interfaces;
using System.Runtime.CompilerServices;
using AlvoZo.Shared.Log;

namespace AlvoZo.Shared.Panorama.Processing
{
    public class EquirectangularToCubic
    {
        /// <summary>
        /// Codes accepted in interpolation; any other value falls back to Lanczos-2.
        /// </summary>
        private static readonly string LANCZOS2 = "l2";
        private static readonly string BILINEAR = "b";
        private static readonly string NEAREST_NEIGHBOUR = "n";

        private static bool showHelp = false;
        private static string interpolation = BILINEAR;
        private static int overlap = 1;
        private static bool verboseMode = false;
        /// <summary>
        /// Assigned by the using block in processImageFile and disposed when that block ends.
        /// </summary>
        private static ImageBuffer imgBuf;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void processImageFile(string inFile,
                                            string outputDir,
                                            bool bWithDeepZoom,
                                            int maxImageSize,
                                            int routeNr,
                                            bool bPowerOfTwoOutput,
                                            bool bUseOutputDirectoryForInput,
                                            string strExtension = null)
        {
            if (verboseMode)
            {
                Console.WriteLine("#### Processing: {0} ####", inFile);
            }

            // Equi2Rect.init runs before initForNewBuffer later attaches the loaded panorama,
            // keeping that order on every call.
            Equi2Rect.init();
            DeepZoomTiler dzt = new DeepZoomTiler();

            string filename = Path.GetFileName(inFile);
            string filenameWithoutExtension = Path.GetFileNameWithoutExtension(inFile);

            // Without the flag the output folder is deleted and recreated so no faces from an
            // earlier run remain; with it the folder is neither deleted nor created.
            if (!bUseOutputDirectoryForInput)
            {
                if (Directory.Exists(outputDir))
                    SaveDeleteDirectory(outputDir, true);
                Directory.CreateDirectory(outputDir);
            }

            using (imgBuf = new ImageBuffer(inFile, verboseMode))
            {
                //process input panoramic image
                int panoWidth = imgBuf.getPanoWidth();
                int panoHeight = imgBuf.getPanoHeight();

                // The 2:1 check only throws in verbose mode; otherwise a panorama of any
                // proportions is processed as is.
                if ((panoWidth != panoHeight * 2) && verboseMode)
                    throw new Exception("Error: Panorama width (" + panoWidth + ") is not twice the height (" + panoHeight + ").");

                double fovDeg;
                int rectSize;
                {
                    //calculate fov according to overlap
                    double rad = (double)panoWidth / (Math.PI * 2);
                    // rad is the radius of a sphere whose circumference is the panorama width;
                    // tan(45°) is 1, so recsize is half a face edge plus the overlap, and the
                    // field of view widens just enough to cover it. Example: width 4096 gives rad
                    // ≈ 651.9, recsize ≈ 652.9, fovDeg ≈ 90.09 and rectSize 1305.
                    double recsize = Math.Tan(Math.PI / 4) * rad + overlap;
                    fovDeg = Math.Atan(recsize / rad) * 180 / Math.PI * 2;

                    //set destination image size to keep the resolution (calc only horizontal)
                    rectSize = (int)(recsize * 2);

                    // A maxImageSize of 0 means no limit; otherwise the face shrinks to that size
                    // while fovDeg stays the same, so it covers the same view at lower resolution.
                    if (maxImageSize != 0)
                        rectSize = Math.Min(rectSize, maxImageSize);

                    // Rounding up comes after the cap, so the result can exceed maxImageSize: with
                    // a cap of 1500, 1305 becomes 2048.
                    if (bPowerOfTwoOutput)
                        rectSize = FindNextPowerOfTwo(rectSize);
                }

                // l2 sets Lanczos, b sets bilinear, n leaves both flags false for nearest
                // neighbour, and any other value sets Lanczos.
                bool bUseBilinear;
                bool bUseLanczos;
                {
                    //init the interpolation method
                    if (interpolation.Equals(LANCZOS2))
                    {
                        bUseBilinear = false;
                        bUseLanczos = true;
                    }
                    else if (interpolation.Equals(BILINEAR))
                    {
                        bUseBilinear = true;
                        bUseLanczos = false;
                    }
                    else if (interpolation.Equals(NEAREST_NEIGHBOUR))
                    {
                        bUseBilinear = false;
                        bUseLanczos = false;
                    }
                    else
                    {
                        //default to lanczos(2)
                        bUseBilinear = false;
                        bUseLanczos = true;
                    }
                }

                //process and save all cube faces to corresponding images
                int[] rectData = new int[rectSize * rectSize];
                // One rectSize by rectSize array of 32-bit ARGB pixels serves all six faces and is
                // cleared after each save; initForNewBuffer hands the loaded panorama to Equi2Rect
                // before the first extraction.
                Equi2Rect.initForNewBuffer(imgBuf);
                {
                    //front - positive x
                    double theta = 0;   //longitude from left (-180 degree) to right (180 degree)
                    double phi = 0;     //latitude from top (90 degree) to bottom (-90 degree)
                    string outfile_postfix = "";
                    // With the name blanked and no strExtension, faces are named from the postfix
                    // alone: the front becomes outputDir/_cpano.jpg and the right face
                    // outputDir/_right_cpano.jpg.
                    filenameWithoutExtension = "";
                    string postFix = "pano.jpg";
                    // With a name given (e.g. "pano.jpg") the faces are pano_front.jpg, pano_right.jpg, ...
                    System.Func<string, string> facePath = p => string.IsNullOrEmpty(strExtension)
                        ? outputDir + Path.DirectorySeparatorChar + filenameWithoutExtension + p + "_c" + postFix
                        : Path.Combine(outputDir, Path.GetFileNameWithoutExtension(strExtension) + (p.Length > 0 ? p : "_front") + Path.GetExtension(strExtension));

                    // Each face follows the same steps: aim imgBuf at its theta and phi in
                    // degrees, extract into rectData, reset the buffer, save, clear the array,
                    // print stats, optionally tile and delete, then force a garbage collection
                    // before the next face.
                    theta = 0;
                    phi = 0;
                    imgBuf.init(theta, phi);
                    // theta turns the view around the horizon in 90° steps (0 front, 90 right, 180
                    // back, 270 left); phi 90 and -90 look straight up and down.
                    Equi2Rect.extractRectilinear(theta, phi, fovDeg, imgBuf, rectSize, panoWidth, bUseBilinear, bUseLanczos, rectData);

                    imgBuf.reset();
                    string outfilepath = facePath(outfile_postfix);

                    // The Bitmap uses rectData's memory directly, so it is saved and disposed
                    // before Array.Clear overwrites the pixels.
                    using (System.Drawing.Bitmap rectBitmap = setRGB(rectData, rectSize))
                    {
                        saveImage(rectBitmap, outfilepath, 100);
                    }
                    Array.Clear(rectData, 0, rectData.Length);

                    imgBuf.printStats();

                    if (bWithDeepZoom)
                    {
                        // The tiler reads the saved face file, and only after it returns is the
                        // flat face image deleted.
                        dzt.processImageFile(outfilepath, false, maxImageSize, routeNr, null);
                        File.Delete(outfilepath);
                    }

                    GC.Collect();

                    //right - positive z
                    theta = 90;   //longitude from left (-180 degree) to right (180 degree)
                    phi = 0;     //latitude from top (90 degree) to bottom (-90 degree)
                    outfile_postfix = "_right";

                    imgBuf.init(theta, phi);
                    Equi2Rect.extractRectilinear(theta, phi, fovDeg, imgBuf, rectSize, panoWidth, bUseBilinear, bUseLanczos, rectData);

                    imgBuf.reset();
                    outfilepath = facePath(outfile_postfix);

                    using (System.Drawing.Bitmap rectBitmap = setRGB(rectData, rectSize))
                    {
                        saveImage(rectBitmap, outfilepath, 100);
                    }
                    Array.Clear(rectData, 0, rectData.Length);

                    imgBuf.printStats();

                    if (bWithDeepZoom)
                    {
                        dzt.processImageFile(outfilepath, false, maxImageSize, routeNr, null);
                        File.Delete(outfilepath);
                    }

                    GC.Collect();

                    //back - negative x
                    theta = 180;    //longitude from left (-180 degree) to right (180 degree)
                    phi = 0;        //latitude from top (90 degree) to bottom (-90 degree)
                    outfile_postfix = "_back";

                    imgBuf.init(theta, phi);
                    Equi2Rect.extractRectilinear(theta, phi, fovDeg, imgBuf, rectSize, panoWidth, bUseBilinear, bUseLanczos, rectData);

                    imgBuf.reset();
                    outfilepath = facePath(outfile_postfix);

                    using (System.Drawing.Bitmap rectBitmap = setRGB(rectData, rectSize))
                    {
                        saveImage(rectBitmap, outfilepath, 100);
                    }
                    Array.Clear(rectData, 0, rectData.Length);

                    imgBuf.printStats();

                    if (bWithDeepZoom)
                    {
                        dzt.processImageFile(outfilepath, false, maxImageSize, routeNr, null);
                        File.Delete(outfilepath);
                    }

                    GC.Collect();

                    //left - negative z
                    theta = 270;                 //longitude from left (-180 degree) to right (180 degree)
                    phi = 0;                    //latitude from top (90 degree) to bottom (-90 degree)
                    outfile_postfix = "_left";

                    imgBuf.init(theta, phi);
                    Equi2Rect.extractRectilinear(theta, phi, fovDeg, imgBuf, rectSize, panoWidth, bUseBilinear, bUseLanczos, rectData);

                    imgBuf.reset();
                    outfilepath = facePath(outfile_postfix);

                    using (System.Drawing.Bitmap rectBitmap = setRGB(rectData, rectSize))
                    {
                        saveImage(rectBitmap, outfilepath, 100);
                    }
                    Array.Clear(rectData, 0, rectData.Length);

                    imgBuf.printStats();

                    if (bWithDeepZoom)
                    {
                        dzt.processImageFile(outfilepath, false, maxImageSize, routeNr, null);
                        File.Delete(outfilepath);
                    }

                    GC.Collect();

                    //up - positive y
                    theta = 0;                   //longitude from left (-180 degree) to right (180 degree)
                    phi = 90;                    //latitude from top (90 degree) to bottom (-90 degree)
                    outfile_postfix = "_up";

                    imgBuf.init(theta, phi);
                    Equi2Rect.extractRectilinear(theta, phi, fovDeg, imgBuf, rectSize, panoWidth, bUseBilinear, bUseLanczos, rectData);

                    imgBuf.reset();
                    outfilepath = facePath(outfile_postfix);

                    using (System.Drawing.Bitmap rectBitmap = setRGB(rectData, rectSize))
                    {
                        // Only the up and down faces are turned 180° before saving; the four side
                        // faces are saved as extracted.
                        rectBitmap.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
                        saveImage(rectBitmap, outfilepath, 100);
                    }
                    Array.Clear(rectData, 0, rectData.Length);

                    imgBuf.printStats();

                    if (bWithDeepZoom)
                    {
                        dzt.processImageFile(outfilepath, false, maxImageSize, routeNr, null);
                        File.Delete(outfilepath);
                    }

                    GC.Collect();

                    //down - negative y
                    theta = 0;                   //longitude from left (-180 degree) to right (180 degree)
                    phi = -90;                    //latitude from top (90 degree) to bottom (-90 degree)
                    outfile_postfix = "_down";

                    imgBuf.init(theta, phi);
                    Equi2Rect.extractRectilinear(theta, phi, fovDeg, imgBuf, rectSize, panoWidth, bUseBilinear, bUseLanczos, rectData);

                    imgBuf.reset();
                    outfilepath = facePath(outfile_postfix);

                    using (System.Drawing.Bitmap rectBitmap = setRGB(rectData, rectSize))
                    {
                        rectBitmap.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
                        saveImage(rectBitmap, outfilepath, 100);
                    }
                    // Down is the last face, so rectData is not cleared after it.
                    imgBuf.printStats();

                    if (bWithDeepZoom)
                    {
                        dzt.processImageFile(outfilepath, false, maxImageSize, routeNr, null);
                        File.Delete(outfilepath);
                    }

                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// Loops until the directory is gone. A Delete that returns while the folder still exists
        /// waits 1 ms and repeats; exceptions are retried at once, and the 11th failure is
        /// rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SaveDeleteDirectory(string path, bool recursive)
        {
            int attempts = 0;
            while (Directory.Exists(path))
            {
                try
                {
                    Directory.Delete(path, recursive);

                    if (Directory.Exists(path))
                    {
                        // wait until the file system catches up
                        System.Threading.Thread.Sleep(1);
                    }
                }
                catch (Exception)
                {
                    if (attempts++ == 10)
                        throw;
                }
            }
        }

        /// <summary>
        /// Subtracting 1 and OR-ing in right shifts sets every bit below the highest one, so adding
        /// 1 gives the smallest power of two not below iValue. Example: 1305 - 1 = 1304 spreads to
        /// 2047, giving 2048; 1024 stays 1024; 0 returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int FindNextPowerOfTwo(int iValue)
        {
            int iFindNextPowerOfTwo = iValue - 1;
            iFindNextPowerOfTwo |= iFindNextPowerOfTwo >> 1;
            iFindNextPowerOfTwo |= iFindNextPowerOfTwo >> 2;
            iFindNextPowerOfTwo |= iFindNextPowerOfTwo >> 4;
            iFindNextPowerOfTwo |= iFindNextPowerOfTwo >> 8;
            iFindNextPowerOfTwo |= iFindNextPowerOfTwo >> 16;
            return iFindNextPowerOfTwo + 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static System.Drawing.Bitmap setRGB(int[] rectData, int rectSize)
        {
            IntPtr handle = System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(rectData, 0);
            // Stride is rectSize * 4 bytes because each int is one 32-bit ARGB pixel, so row y
            // starts at element y * rectSize.
            return new System.Drawing.Bitmap(rectSize, rectSize, rectSize * 4, System.Drawing.Imaging.PixelFormat.Format32bppArgb, handle);
        }

        /// <summary>
        /// Returns parent combined with name, creating the folder only when absent and keeping an
        /// existing one with its contents.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string createDir(string parent, string name)
        {
            string nextDirPath = Path.Combine(parent, name);
            if (!Directory.Exists(nextDirPath))
                Directory.CreateDirectory(nextDirPath);
            return nextDirPath;
        }

        /// <summary>
        /// Each call here passes quality 100 through to ImageProcessing.SaveImage. A failure breaks
        /// into an attached debugger and propagates, stopping the faces not yet written while
        /// earlier face files stay on disk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void saveImage(System.Drawing.Image img, string path, int quality = 90/*0..100*/)
        {
            if (verboseMode)
            {
                Console.Write("Saving image: ");
            }

            try
            {
                ImageProcessing.SaveImage(path, img, quality);
            }
            catch (Exception)
            {
                if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
                throw;
            }

            if (verboseMode)
            {
                Console.Write("Done: " + path);
            }
        }
    }
}
