namespace MELLAZO.MellaZoImageLib
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.CompilerServices;
    using Tao.DevIl;

    public static class ImageConverter
    {
        /// <summary>
        /// Reports true only for extensions System.Drawing is expected to load directly; TGA and
        /// TIFF return false, as does any unlisted extension.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsImageTypeSupported(string file)
        {
            string extension;
            extension = Path.GetExtension(file).ToLower();

            switch (extension)
            {
                case ".jpg":
                case ".bmp":
                case ".png":
                case ".jpeg":
                    return (true);                
                case ".tga":
                case ".tiff":
                case ".tif":
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Converts all image types to PNG
        /// System.Drawing works great, but if that library can't load it,
        /// try DevIL. Both produce PNG so we can abandon one for the other in some cases if needed.
        /// </summary>
        /// <param name="fileToConvert">the image name to be converted, maybe BMP, TIF, etc</param>
        /// <param name="outPath">the output path for the image, all output files go to some output dir </param>
        /// <param name="_newFile">the converted image NAME</param>
        /// <returns>the result type, 0 if the conversion failed</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ConvertImageToPNG(string fileToConvert, string outPath, out string _newFile)
        {
            // outPath is joined by plain string concatenation, so it must already end with a
            // directory separator. The source extension is kept, as in "a.bmp.png".
            _newFile = outPath + Path.GetFileName(fileToConvert) + ".png";
            int resultType = 3;
            // files in a converted directory are written next to the source
            if (Path.GetDirectoryName(fileToConvert).EndsWith("_converted"))
            {
                _newFile = fileToConvert + ".png";
                resultType = 2;
            }
            // already converted, so return cached
            if (File.Exists(_newFile))
            {
                return (2);
            }

            Bitmap bitmap = null;
            try
            {
                try 
                {
                    bitmap = new Bitmap(fileToConvert);                       
                }
                catch(Exception e)
                {
                    throw;
                }
                try
                {
                    bitmap.Save(_newFile, ImageFormat.Png);
                    bitmap.Dispose();
                }
                catch(Exception ex)
                {                    
                    if (Debugger.IsAttached) Debugger.Break();
                    throw;
                }
            }
            catch (Exception )
            {
                // When a step fails the bitmap is disposed here, which also releases its lock on
                // the source file before DevIL opens it. On success it is disposed after saving.
                if (bitmap != null) bitmap.Dispose();
                // using system drawing failed.. re-save with DevIL
                if (!ConvertImageToPNG_usingDevIL(fileToConvert, _newFile))
                    return (0);
                // successful, or already created falls through
            }
            return (resultType);
        }

        // Use DevIL methods instead of .NET libraries.
        // * This can handle more image types but we don't 
        // * divy out faceted error in our converter so we lose detail
        // * around which file failed to convert in the log
        // * It is slower all around, when it succeeds.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ConvertImageToPNG_usingDevIL(string fileToConvert, string _newFile)
        {
            // Initialisation happens outside the try, so an exception from it reaches the caller
            // instead of returning false.
            DevILImageLibrary_C.InitDevIL();
            int imageName;
            bool success;
            int imgType;
            string newFile;
            try
            {
                 
                lock (DevILImageLibrary_C.lockDevIL)
                {                    
                    // generate the new image into devIL.
                    Il.ilGenImages(1, out imageName);
                    try
                    {
                        Il.ilBindImage(imageName);
                        success = Il.ilLoadImage(fileToConvert);
                        // The format is read straight after loading, before saving, so it reflects
                        // the source image.
                        imgType = Il.ilGetInteger(Il.IL_IMAGE_FORMAT);
                        DevILImageLibrary_C.CheckError(success, true);
                        success = Il.ilSaveImage(_newFile);
                        DevILImageLibrary_C.CheckError(success, true);
                        if (success)
                        {
                            switch(imgType)
                            {
                                // Palette and greyscale outputs are rewritten by System.Drawing as
                                // full-colour images with the same name.
                                case Il.IL_COLOR_INDEX:                                
                                case Il.IL_LUMINANCE:
                                case Il.IL_LUMINANCE_ALPHA:
                                    //  We convert the image to its full colored version
                                    //  Write it into a color version
                                    //  Then delete here, and rename the the temp color file
                                    newFile = ConvertColorIndex(_newFile);
                                    // The original is deleted before the move because File.Move
                                    // will not overwrite an existing file.
                                    File.Delete(_newFile);
                                    File.Move(newFile, _newFile);
                                    
                                    break;                            
                            }
                        }
                    }
                    finally
                    {
                        // clean up our image.
                        Il.ilDeleteImage(imageName);
                    }
                }
                return (true);
            }
            catch(Exception )
            {
                if (Debugger.IsAttached) Debugger.Break();
                return (false);
            }
        }
        // Converts an image file to a NON color indexed image file
        // Extension is the same as the input file
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ConvertColorIndex(string filename)
        {
            // New file name
            
            string newFile;
            using (Image im = Image.FromFile(filename))
            using (Bitmap bit = new Bitmap(im))
            { 
            
            string extension;

            extension = Path.GetExtension(filename);
            newFile = filename + "_colorConverted" + extension;

            // Delete file if it already exists
            if (File.Exists(newFile))
                File.Delete(newFile);

            ImageFormat format;
            switch (extension.ToLower())
            {
                case ".bmp": format = ImageFormat.Bmp; break;
                case ".png": format = ImageFormat.Png; break;
                case ".jpg":
                case ".jpeg": format = ImageFormat.Jpeg; break;
                case ".tiff":
                case ".tif": format = ImageFormat.Tiff; break;
                case ".gif": format = ImageFormat.Gif; break;
                default: throw new Exception("ImageConverter - ConvertColorIndex, this file type is not valid: ");
            }

            bit.Save(newFile, format);
            }
            return newFile;
        }
    }
}
