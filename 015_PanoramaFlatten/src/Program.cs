/*
 * Renders 36 views of pano_hd.jpg, each 40 degrees wide and spanning 10 to 50 degrees vertically,
 * stepping the horizontal range by 10 degrees from 340–20. Files are named "0" to "35", and width
 * 0 lets the worker derive each width. The views run on a background thread with continueOnError
 * set, and each result is printed as it comes in.
 */
using System;
using PanoramaFlatten;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Threading;
internal static class Program
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void Main(string[] args)
	{
		PanoramaFlatter panoramaFlatter = new PanoramaFlatter("pano_hd.jpg");

        List<OutputParameter> parameters = new List<OutputParameter>();
        
        float leftAngle = 340;
        float rightAngle = 20;

        for (int i = 0; i < 36; ++i)
        {
            OutputParameter outputParameter = new OutputParameter
            {
                leftAngle = leftAngle,
                rightAngle = rightAngle,
                bottomAngle = 50,
                topAngle = 10,
                format = PanoramaFlatten.OutputFormat.JPEGQ95,
                outputFile = "" + i,
                outputWidth = 0
            };
            parameters.Add(outputParameter);

            leftAngle += 10;
            rightAngle += 10;

            // The test is "greater than", so 360 survives one step: left goes 340, 350, 360, then
            // 370 becomes 10.
            if (leftAngle > 360)
            {
                leftAngle -= 360;
            }

            if (rightAngle > 360)
            {
                rightAngle -= 360;
            }
        }


        // Runs on a background thread, so Main waits for the end of the run before it returns.
        ManualResetEvent finished = new ManualResetEvent(false);
        panoramaFlatter.GenerateFlattenedImagesAsync(parameters, delegate(bool success, string file)
        {
            Console.WriteLine((success ? "FINISHED: " : "ERROR WHILE GENERATING: ") + file);
        }, delegate(bool success)
        {
            Console.WriteLine("Generation finished");
            // This callback fires after the last item, or with false if the input can't be read,
            // so the wait below always has something that releases it.
            finished.Set();
        }, true);
        finished.WaitOne();
	}
}
