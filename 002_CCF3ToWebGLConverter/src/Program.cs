/*
 * Entry point that passes each collected input path to a Converter, which writes into a matching
 * output folder. With two or six arguments it searches the input folder and all its subfolders for
 * .ccf and .cff files, and mirrors each file's folder below the output folder. With no arguments
 * it uses one fixed input and output path. Before each Convert call, the WebCFWriter log delegate
 * is pointed at the console logger, and Convert receives the four switches.
 */
namespace CCF3ToWebGLConverter
{
  class Program
  {
    /// <summary>
    /// Returns the exit code: -1 for a wrong argument count or for an exception that escapes the
    /// per-file try, otherwise 0 once every input has been tried.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static System.Int32 Main(System.String[] args)
    {
        try
        {
            System.String[] inputPaths;
            System.String[] outputPaths;
            Shared.Geo.Interfaces.IVertex wgsOrigin = null;
            System.Single patchCollectionSizeMeter = 0.0f;
            System.String heightTiffPath = null;

            // Defaults for the zero- and two-argument runs: no vertex cache, colliders and CTT on,
            // 3D export off.
            System.Boolean useVertexCache = false;
            System.Boolean generateColliders = true;
            System.Boolean takeCTTAsWell = true;
            System.Boolean enableExport3D = false;

            // Zero, two or six arguments are accepted (the six of 010's cube tiler: input, output
            // and the four switches below as 0/1); zero falls through to the hard-coded
            // single-folder run below, any other count returns -1.
            if (args.Length > 0 && args.Length != 2 && args.Length != 6)
            {
                System.Console.WriteLine();
                LogLine("Wrong Arguments: ");
                foreach(System.String a in args)
                    LogLine(a);
                System.Console.WriteLine();
                System.Console.WriteLine();

                return -1;
            }
            else
            {
                if (args.Length >= 2)
                {
                    if (args.Length >= 2)
                    {
                        System.String inputFolder = args[0];
                        System.String outputFolder = args[1];

                        System.Console.WriteLine("Input: " + inputFolder);
                        System.Console.WriteLine("Output: " + outputFolder);
                        System.Console.WriteLine("Press key to start!");

                        // Blocks until a key is pressed; a run without console input (redirected)
                        // starts at once.
                        if (!System.Console.IsInputRedirected) System.Console.ReadKey();

                        //Alle CFFs einlesen
                        System.Collections.Generic.List<System.String> collectedPaths = new System.Collections.Generic.List<System.String>(System.IO.Directory.GetFiles(inputFolder, "*.ccf", System.IO.SearchOption.AllDirectories));
                        // The list holds all .ccf files first, then all .cff files, each group in
                        // the order GetFiles returns them.
                        collectedPaths.AddRange(System.IO.Directory.GetFiles(inputFolder, "*.cff", System.IO.SearchOption.AllDirectories));

                        inputPaths = new System.String[collectedPaths.Count];
                        outputPaths = new System.String[collectedPaths.Count];

                        System.Int32 idxCollectedPaths = 0;
                        foreach(System.String fullPath in collectedPaths)
                        {
                            inputPaths[idxCollectedPaths] = fullPath;

                            // Example: with input C:\in and file C:\in\a\b\x.ccf, the directory is
                            // C:\in\a\b, removing C:\in leaves \a\b, and trimming gives a\b, so
                            // the output is written below output\a\b. Replace removes every
                            // occurrence of the input string, not only the prefix. A file lying
                            // directly in the input folder maps to the output folder itself.
                            System.String relativeFolder = System.IO.Path.GetDirectoryName(fullPath).Replace(inputFolder, "").TrimStart('\\', '/');
                            outputPaths[idxCollectedPaths] = System.IO.Path.Combine(outputFolder, relativeFolder);

                            idxCollectedPaths++;
                        }

                        useVertexCache = false;
                        if (args.Length == 6)
                        {
                            // Any value other than exactly "0" switches a flag on, so "1", "yes"
                            // and "false" all mean true.
                            useVertexCache = args[2] != "0"; generateColliders = args[3] != "0"; takeCTTAsWell = args[4] != "0"; enableExport3D = args[5] != "0";
                        }
                    }
                    else
                        return -1;
                }
                else
                {
                    // No-argument run: one fixed input path, paired by position with one fixed
                    // output path.
                    inputPaths = new System.String[]
                    {
                        "C:/FEATURE_3DModelsStudienarbeit/Cubemaps_Step6_SOLRILIA_Treppe_and_Stairway/cfBVVHTreppe and Stairway_Points"
                    };

                    outputPaths = new System.String[]
                    {
                        "C:/FEATURE_3DModelsStudienarbeit/Cubemaps_Step6_SOLRILIA_Treppe_and_Stairway/output"
                    };

                    // The origin and the 500 patch size are set only in this run; argument runs
                    // give the Converter a null origin and 0.
                    wgsOrigin = new Shared.Geo.Common.GeoVector3(477454.56, 5773420.680000000037252902984619140625, 115.23);
                    patchCollectionSizeMeter = 500f;
                }

                // Taken once before the loop, so each Done line reports the time since the first
                // conversion began, not the time per file.
                System.DateTime start = System.DateTime.Now;

                for(System.Int32 i = 0; i < inputPaths.Length; i++)
                {
                    System.String inputPath = inputPaths[i];
                    System.String outputPath = outputPaths[i];

                    #region Log this Conversion
                    LogLine("GLOBAL: ");
                    LogLine(inputPath);
                    LogLine(" -> ");
                    LogLine(outputPath);
                    LogLine("");
                    #endregion

                    // A failure while creating the folder is outside the per-file try, so it ends
                    // the whole run with -1.
                    if (!System.IO.Directory.Exists(outputPath))
                        System.IO.Directory.CreateDirectory(outputPath);

                    try
                    {
                        Converter converter;
                        if(!System.String.IsNullOrEmpty(heightTiffPath))
                            converter = new Converter(inputPath, outputPath, heightTiffPath);
                        else
                            converter = new Converter(inputPath, outputPath, wgsOrigin, patchCollectionSizeMeter);

                        #region Redirect Logging from WebCFWriter
                        // Reassigned before every Convert call so the writer's messages reach the
                        // console.
                        WebCFWriter.LogLine =
                            new WebCFWriter.DelLog(LogLine);
                        #endregion
                        
                        converter.Convert(
                            useVertexCache,
                            generateColliders,
                            takeCTTAsWell,
                            enableExport3D
                        );
                    }
                    catch (System.Exception ex)
                    {
                        // Errors from one input are logged and the loop moves on to the next
                        // input, so the run still returns 0.
                        LogLine(ex.Message + ex.StackTrace);
                    }

                    System.DateTime end = System.DateTime.Now;

                    LogLine("Done, Time: " + (end - start).TotalMinutes + " Minutes");
                }

                // Keeps the console open after the last file (not without console input).
                if (!System.Console.IsInputRedirected) System.Console.ReadKey();
            }
    
            return 0;
        }
        catch (System.Exception ex)
        {
            // Reached for example when GetFiles cannot find the input folder; the error goes to
            // stderr, an attached debugger breaks, and -1 is returned.
            System.Console.Error.Write(ex.Message);
            System.Console.Error.Write(ex.StackTrace);
            
            if (System.Diagnostics.Debugger.IsAttached)
                System.Diagnostics.Debugger.Break();
        }

        return -1;
    }

    /// <summary>
    /// Shared sink for this program's own messages and for WebCFWriter's delegate; each call writes
    /// one console line.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void LogLine(System.String value)
    {
        System.Console.WriteLine(value);
    }
}
}
