/*
 * Stitches grids of JPEG tiles into single images and saves each one scaled down or up to a target
 * size. Correct works out how many tiles span the input width and height, then queues every
 * subfolder whose file count equals that grid plus one extra file. It starts one background worker
 * per processor and blocks until all of them finish. Each worker runs Work, which takes folders
 * from the shared queue under a lock, draws their tiles into one bitmap and writes the scaled
 * result as a JPEG. The fields that Correct sets before starting the threads are only read by the
 * workers.
 */
using System;
using System.Collections.Generic;
using Shared.Core.Common;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using AlvoZo.Shared;
using System.Collections;

namespace AlvoZo.PANOProcess.Panorama.ZoomProcessing
{
    /// <summary>
    /// Stitches each folder's tile grid into one image twice as wide as it is tall, saved beside the
    /// folder at the output width.
    /// </summary>
    public class ImageDimensionCorrection
    {
        string inputdirectory;
        string outputdirectory;
        int inputwidth;
        int tilesize;
        int outputwidth;

        /// <summary>
        /// Tile counts start at zero and are increased by the loops in Correct, which counts a
        /// partial last tile as a whole one.
        /// </summary>
        int inTilesx=0, inTilesy=0, outTilesx=0, outTilesy=0;
        int inputheight;
        int outputheight;

        /// <summary>
        /// Pairs each folder path with the file list read during the scan, so that workers do not
        /// list the folder again.
        /// </summary>
        Queue<Pair<string, string[]>> queue;

        public void Correct(string inputdirectory, string outputdirectory, int inputwidth, int tilesize, int outputwidth)
        {
            this.inputdirectory = inputdirectory;
            this.outputdirectory = outputdirectory;
            this.inputwidth = inputwidth;
            this.tilesize = tilesize;
            this.outputwidth = outputwidth;

            // Heights are half the widths, so every image is twice as wide as it is tall.
            inputheight = inputwidth / 2;
            outputheight = outputwidth / 2;

            // Rounds up by stepping one tile at a time. With inputwidth 1000 and tilesize 256, x
            // takes the values 256, 512, 768 and 1024, so inTilesx is 4. inputheight is 500, so
            // inTilesy is 2.
            int x = 0;
            while (x<inputwidth)
            {
                x += tilesize;
                inTilesx++;
            }
            x = 0;
            while (x < inputheight)
            {
                x += tilesize;
                inTilesy++;
            }
            x = 0;
            while (x < outputwidth)
            {
                x += tilesize;
                outTilesx++;
            }
            x = 0;
            while (x < outputheight)
            {
                x += tilesize;
                outTilesy++;
            }
            Console.WriteLine("Input  Directory : " + inputdirectory);
            Console.WriteLine("Output Directory : " + outputdirectory);



            string[] dirs = Directory.GetDirectories(inputdirectory, "*", SearchOption.AllDirectories);

            // enumerate all directories that have inTilesx * inTilesy + 1 files
            queue = new Queue<Pair<string,string[]>>();
            foreach (string d in dirs)
            {
                string[] files = Directory.GetFiles(d);
                // The extra file is the one not named like a tile. In the example above, a folder
                // qualifies only if it holds exactly 9 files.
                if(files.Length != inTilesx * inTilesy + 1)
                    continue;
                queue.Enqueue(new Pair<string, string[]>(d, files));
            }
            Console.WriteLine("Enqueued " + queue.Count + " directories for processing");
            List<WaitHandle> handles = new List<WaitHandle>();
            for (int thread = 0; thread < Environment.ProcessorCount; thread++)
            {
                ManualResetEvent waitHandle = new ManualResetEvent(false);
                // The finally block sets the event even if Work throws, so WaitAll cannot hang on
                // that thread.
                Thread t = new Thread(delegate()
                {
                    try
                    {
                        Work();
                    }
                    finally
                    {
                        waitHandle.Set();
                    }
                });
                // Background threads do not keep the process alive on their own.
                t.IsBackground = true;
                t.Start();
                handles.Add(waitHandle);
            }
            WaitHandle.WaitAll(handles.ToArray());

        }

        void Work()
        {
            // Each pass runs inside its own try block, so one failing folder is logged and the
            // loop goes on to the next. The loop ends only when it finds the queue empty.
            while (true)
            try
            {
                DateTime time = DateTime.Now;

                string dir;
                string[] files;
                

                // The queue is shared by all workers, so the count check and the dequeue must
                // happen under the same lock.
                lock (queue)
                {
                    if (queue.Count == 0) return;
                    DateTime dt = DateTime.Now;
                    // time is taken at the start of each pass, so the printed seconds measure only
                    // the wait for the lock.
                    Console.WriteLine(queue.Count + ", " + (dt - time).TotalMilliseconds/1000d + ", dequeueing next");
                    time = dt;

                    Pair<string, string[]> item = queue.Dequeue();
                    dir = item.V1;
                    files = item.V2;
                }

                Dictionary<string, string> dict = new Dictionary<string, string>(files.Length);
                string lastFound = null;
                foreach (string f in files)
                {
                    string g = Path.GetFileName(f);
                    // Any file whose name does not start with "t" is remembered as lastFound. If
                    // there are several, the last one in the list wins.
                    if (!g.StartsWith("t"))
                    {
                        lastFound = f;
                        continue;
                    }
                    // If two names are the same once lowercased, Add throws and the folder is
                    // skipped through the catch.
                    dict.Add(g.ToLower(), f);
                }



                using (Bitmap assembled = new Bitmap(inputwidth, inputheight))
                {
                    using (Graphics gr = Graphics.FromImage(assembled))
                    {
                        int y = 0;
                        for (int row = 0; row < inTilesy; row++)
                        {
                            // Edge tiles are clamped to the image size. In the example, the last
                            // column runs from 768 to 1000, so its tile is squeezed into a space
                            // 232 pixels wide.
                            int yEnd = y + tilesize;
                            if (yEnd > inputheight)
                                yEnd = inputheight;

                            int x = 0;
                            for (int col = 0; col < inTilesx; col++)
                            {
                                int xEnd = x + tilesize;
                                if (xEnd > inputwidth)
                                    xEnd = inputwidth;

                                // Tile names encode row and then column, matching the loop order.
                                string key = "t" + row + "_" + col + ".jpeg";
                                string file;
                                if(!dict.TryGetValue(key, out file))
                                    System.Diagnostics.Debugger.Break();

                                using (Bitmap bmp = new Bitmap(file))
                                {
                                    Rectangle src = new Rectangle(0, 0, bmp.Width, bmp.Height);
                                    Rectangle dst = new Rectangle(x, y, xEnd - x, yEnd - y);
                                    // Each source tile is stretched to fill the destination
                                    // rectangle, whatever the tile's own pixel size is.
                                    gr.DrawImage(bmp, dst, src, GraphicsUnit.Pixel);
                                }

                                x = xEnd;
                            }
                            y = yEnd;
                        }
                    }

                    // Saves one level above the tile folder, using the extra file's name, so the
                    // result sits next to the folder, scaled to the output width and height.
                    string p = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(lastFound)), Path.GetFileName(lastFound));

                    // This Bitmap constructor resizes the assembled image to the output width and
                    // height.
                    using (Bitmap scaled = new Bitmap(assembled, outputwidth, outputheight))
                        scaled.Save(p, ImageFormat.Jpeg);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
        }
    }
}
