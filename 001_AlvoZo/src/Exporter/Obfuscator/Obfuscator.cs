#region Using directives

using AlvoZo.XML.Applications;
using Shared.Core.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

#endregion

namespace AlvoZo.Exporter.Obfuscator
{

    //-----------------------------------------------------------------------------------------------
    public class Obfuscator
    {

        private readonly ObfuscationType? _typeOverwrite;

        // ------------------------------------------------------------------------------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Obfuscator() { }

        // ------------------------------------------------------------------------------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Obfuscator(ObfuscationType typeOverwrite)
        {
            _typeOverwrite = typeOverwrite;
        }

        //------------------------------------------------------------------------------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PerformObfuscate(ObfuscatorImage image, bool bFireChanged, bool bPreview = false)
        {
            // Without a bitmap nothing can be drawn; an attached debugger stops here, otherwise
            // the call returns without drawing or firing an event.
            if (image.Image == null)
            {
                if (Debugger.IsAttached) Debugger.Break();
                return;
            }

            if (image.Obfuscations.List.Count == image.ObfuscationsPerformed.Count) return;

            bool bImageChanged = false;
            PANObfuscatorSettings settings = PANObfuscatorSettings.GetInstance();

            // The Graphics draws straight onto the image's bitmap, so every fill below changes the
            // shared image in place.
            using (Graphics gr = Graphics.FromImage(image.Image))
            {
                Dictionary<object, IDisposable> dicDisposables = new Dictionary<object, IDisposable>();

                foreach (Obfuscation ob in image.Obfuscations.List)
                {
                    // Entries drawn by an earlier call are skipped, so repeated calls do not paint
                    // the same area again.
                    if (image.ObfuscationsPerformed.Contains(ob)) continue;

                    bImageChanged = true;

                    // set overwrite from project settings over obfuscation-/scene-settings
                    ObfuscationType type = _typeOverwrite.HasValue ? _typeOverwrite.Value : ob.Type;
                    // RadiusX and RadiusY are used as full width and height, and the rectangle is
                    // centred on CenterX/CenterY. For example, RadiusX 21.4 gives wid 21 and x 10
                    // (Math.Round rounds 10.5 to even), so the left edge is CenterX - 10.
                    int wid = (int)Math.Round(ob.RadiusX);
                    int hgt = (int)Math.Round(ob.RadiusY);
                    int x = (int)Math.Round(wid / 2.0f);
                    int y = (int)Math.Round(hgt / 2.0f);
                    Rectangle rect = new Rectangle(ob.CenterX - x, ob.CenterY - y, wid, hgt);

                    // Preview fills the shape with its colour whatever the type, showing where
                    // masking goes without running the pixelation.
                    if (bPreview)
                    {
                        using (Brush b = new SolidBrush(ob.GetColor(false)))
                        {
                            // always fill
                            if (ob.GeometryType == GeometryType.Ellipse)
                            {
                                gr.FillEllipse(b, rect);
                            }
                            else if (ob.GeometryType == GeometryType.Rectangle)
                            {
                                gr.FillRectangle(b, rect);
                            }
                        }

                        // draw outline only for blur
                        if (type == ObfuscationType.Pixelize)
                        {
                            // A 2-pixel white outline is drawn on top of the fill, and only for
                            // pixelize shapes.
                            using (Pen p = new Pen(Color.White, 2f))
                            {
                                if (ob.GeometryType == GeometryType.Ellipse)
                                {
                                    gr.DrawEllipse(p, rect);
                                }
                                else if (ob.GeometryType == GeometryType.Rectangle)
                                {
                                    gr.DrawRectangle(p, rect);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Outside preview the effective type picks the method; any other type
                        // throws, and entries drawn before it in this loop stay recorded as
                        // performed.
                        switch (type)
                        {
                            case ObfuscationType.Color:
                                using (Brush b = new SolidBrush(ob.GetColor(false)))
                                {
                                    if (ob.GeometryType == GeometryType.Ellipse)
                                    {
                                        gr.FillEllipse(b, rect);
                                    }
                                    else if (ob.GeometryType == GeometryType.Rectangle)
                                    {
                                        gr.FillRectangle(b, rect);
                                    }
                                }
                                break;
                            case ObfuscationType.Pixelize:
                                // PixelateArea reads the same bitmap it draws on, through the same
                                // Graphics.
                                PixelateArea(ob, image.Image, rect.X, rect.Y, rect.Width, rect.Height, gr, ob.GeometryType);
                                break;
                            default:
                                throw new NotImplementedException();
                        }
                    }
                    // Recorded only after drawing, so an exception above leaves this entry pending
                    // for a later call.
                    image.ObfuscationsPerformed.Add(ob);
                }

                // clean up all disposable objects
                foreach (IDisposable d in dicDisposables.Values) d.Dispose();
            }

            // Fires once per batch, after the Graphics has been disposed.
            if (bFireChanged && bImageChanged) image.FireImageChanged();
        }

        //------------------------------------------------------------------------------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PerformObfuscate(ObfuscatorImage image, Obfuscation o, bool bFireChanged, bool bPreview = false)
        {
            if (image.Image == null)
            {
                if (Debugger.IsAttached) Debugger.Break();
                return;
            }

            PANObfuscatorSettings settings = PANObfuscatorSettings.GetInstance();
            
            using (Graphics gr = Graphics.FromImage(image.Image))
            {
                ObfuscationType type = _typeOverwrite.HasValue ? _typeOverwrite.Value : o.Type;
                switch (type)
                {
                    // Colour shapes are filled the same way in preview and export; bPreview
                    // matters only for pixelize.
                    case ObfuscationType.Color:
                        using (Brush b = new SolidBrush(o.GetColor(false)))
                        {
                            int wid = (int)Math.Round(o.RadiusX);
                            int hgt = (int)Math.Round(o.RadiusY);
                            int x = (int)Math.Round(wid / 2.0f);
                            int y = (int)Math.Round(hgt / 2.0f);
                            Rectangle rect = new Rectangle(o.CenterX - x, o.CenterY - y, wid, hgt);
                            if (o.GeometryType == GeometryType.Ellipse)
                            {
                                gr.FillEllipse(b, rect);
                            }
                            else if (o.GeometryType == GeometryType.Rectangle)
                            {
                                gr.FillRectangle(b, rect);
                            }
                        }
                        break;
                    case ObfuscationType.Pixelize:
                        {
                            int wid = (int)Math.Round(o.RadiusX);
                            int hgt = (int)Math.Round(o.RadiusY);
                            int x = (int)Math.Round(wid / 2.0f);
                            int y = (int)Math.Round(hgt / 2.0f);
                            Rectangle rect = new Rectangle(o.CenterX - x, o.CenterY - y, wid, hgt);
                        
                            // A pixelize preview fills the shape with its colour and outlines it
                            // in white instead of pixelating.
                            if (bPreview)
                            {
                                using (Brush b = new SolidBrush(o.GetColor(false)))
                                {
                                    // always fill
                                    if (o.GeometryType == GeometryType.Ellipse)
                                    {
                                        gr.FillEllipse(b, rect);
                                    }
                                    else if (o.GeometryType == GeometryType.Rectangle)
                                    {
                                        gr.FillRectangle(b, rect);
                                    }
                                }

                                // draw outline for highlighting
                                using (Pen p = new Pen(Color.White, 2f))
                                {
                                    if (o.GeometryType == GeometryType.Ellipse)
                                    {
                                        gr.DrawEllipse(p, rect);
                                    }
                                    else if (o.GeometryType == GeometryType.Rectangle)
                                    {
                                        gr.DrawRectangle(p, rect);
                                    }
                                }
                            }
                            else
                            {
                                PixelateArea(o, image.Image, rect.X, rect.Y, rect.Width, rect.Height, gr, o.GeometryType);
                            }
                        }
                        break;
                    default:
                        throw new NotImplementedException();
                }
            }

            // Added without checking whether it is already there, so a repeated call records the
            // entry twice.
            image.ObfuscationsPerformed.Add(o);

            // Unlike the batch overload, the event is raised whenever requested, as this path
            // always draws.
            if (bFireChanged) image.FireImageChanged();
        }

        //------------------------------------------------------------------------------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PixelateArea(Obfuscation ob, Bitmap input_bm, int x, int y, int wid, int hgt, Graphics gr, GeometryType type)
        {
            // cache sizes of wanted rectangles
            int pixelate_wid = Math.Max(10, (int)(input_bm.Width * 0.003));
            // Squares are 0.3% of the bitmap width but at least 10 pixels, and square: a
            // 2000-pixel-wide image gives 10, since 6 is below the minimum, a 5000-pixel one gives
            // 15.
            int pixelate_hgt = pixelate_wid;

            // max distance for new rectangle to obfuscation circle
            double maxDist = Math.Sqrt(2 * pixelate_wid * pixelate_wid);

            // create rectangle, where we store the obfuscation widget
            Rectangle rectOb = new Rectangle(x, y, wid, hgt);

            // The grid starts at the multiple of the square size at or below the shape's left and
            // top edge, so squares line up across shapes; x 47 with size 10 gives 40.
            int aligned_x = pixelate_wid * (int)(x / (double)pixelate_wid);
            int aligned_y = pixelate_hgt * (int)(y / (double)pixelate_hgt);

            //Iterate through each pixel to pixelate
            int l;
            int m;
            int o;
            int p;
            double dx;
            double dy;

            // create dictionary {x and y are cached indexes}
            int index_x = 0;
            int index_y = 0;
            // Averages for every grid cell, keyed by column and row index; all are computed before
            // anything is drawn, so they come from the bitmap before the magenta fill below.
            Dictionary<Pair<int>, Color> dicRects = new Dictionary<Pair<int>, Color>();

            // make pixelation rectangles
            for (o = aligned_x; o <= x + wid; o += pixelate_wid)
            {
                index_y = 0;
                // Loops run while the start is at or below the far edge, so the grid may reach
                // past the shape; aligned x 40, x 47 and width 21 give columns at 40, 50 and 60,
                // covering up to 70.
                for (p = aligned_y; p <= y + hgt; p += pixelate_hgt)
                {
                    // AverageRectangle clamps the cell to the bitmap, so cells partly off the
                    // image average only the part inside, and cells wholly off it get black.
                    dicRects[new Pair<int>(index_x, index_y)] = AverageRectangle(input_bm, o, p, pixelate_wid, pixelate_hgt);
                    index_y++;
                }

                index_x++;
            }

            // draw rectangles {x and y are naturally indexed}
            gr.FillEllipse(Brushes.Magenta, rectOb);

            // The magenta ellipse just painted marks which pixels lie inside the shape; this pass
            // walks the grid in the same order as the first, so index_x and index_y find each
            // cached average.
            index_x = 0;
            for (o = aligned_x; o <= x + wid; o += pixelate_wid)
            {
                index_y = 0;
                for (p = aligned_y; p <= y + hgt; p += pixelate_hgt)
                {
                    Color cAverage = dicRects[new Pair<int>(index_x, index_y)];
                    index_y++;

                    if (type == GeometryType.Ellipse)
                    {
                        // check if square is inside circle
                        // (a square has four corners, check them one by one)
                        dx = o + pixelate_wid / 2;
                        dy = p + pixelate_hgt / 2;
                        // A square is filled whole only when its centre is deep enough inside: the
                        // larger half-radius stands for the shape and the square's diagonal,
                        // maxDist, for the square.
                        if (Circle2InCircle1(ob.CenterX, ob.CenterY, Math.Max(ob.RadiusX / 2.0f, ob.RadiusY / 2.0f), dx, dy, maxDist))
                        {
                            // I assume, that old Code should handle this situation in the same way.
                            // This branch is greatly faster in that case.
                            Rectangle tempRect = new Rectangle(o, p, pixelate_wid, pixelate_hgt);
                            using (SolidBrush brush = new SolidBrush(cAverage))
                            {
                                gr.FillRectangle(brush, tempRect);
                            }
                        }
                        else
                        {

                            //Read in the sample pixel
                            for (l = o; l < o + pixelate_wid; l++)
                            {
                                for (m = p; m < p + pixelate_hgt; m++)
                                {

                                    // Grid cells can extend past the bitmap edges, so only pixels
                                    // inside it are read.
                                    if ((l >= 0) && (l <= input_bm.Width - 1) && (m >= 0) && (m <= input_bm.Height - 1))
                                    {
                                        //If this pixel is inside the ellipse/circle then set it to the average color

                                        Color surface_color = input_bm.GetPixel(l, m);
                                        // Only pixels still showing the magenta fill, that is
                                        // inside the ellipse, take the average; the rest of an
                                        // edge square keeps its colour. Alpha is not compared.
                                        if (surface_color.R == Color.Magenta.R && surface_color.G == Color.Magenta.G && surface_color.B == Color.Magenta.B)
                                        {
                                            input_bm.SetPixel(l, m, cAverage);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (type == GeometryType.Rectangle)
                    {
                        // For rectangles, cells fully inside rectOb are filled as they are, and
                        // edge cells are cut to their overlap with it, so colour stays within the
                        // shape.
                        Rectangle rectBlur = new Rectangle(o, p, pixelate_wid, pixelate_hgt);
                        // set rectangle to actual size if part of it is outside the original one
                        if (rectOb.Contains(rectBlur))
                        {
                            // blur square is inside widget, simply set it
                            using (SolidBrush brush = new SolidBrush(cAverage))
                            {
                                gr.FillRectangle(brush, rectBlur);
                            }
                        }
                        else
                        {
                            // calculate overlapping rectangle
                            Rectangle rectIntersect = Rectangle.Intersect(rectBlur, rectOb);
                            using (SolidBrush brush = new SolidBrush(cAverage))
                            {
                                gr.FillRectangle(brush, rectIntersect);
                            }
                        }
                    }
                    else
                    {
                        // Other geometry types throw here, after the magenta ellipse and possibly
                        // some squares are already drawn.
                        throw new NotImplementedException();
                    }
                }

                index_x++;
            }

        }

        //------------------------------------------------------------------------------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool Circle2InCircle1(double centerX1, double centerY1, double radius1, double centerX2, double centerY2, double radius2)
        {
            double xDiff = centerX1 - centerX2;
            double yDiff = centerY1 - centerY2;
            // The distance is doubled before comparing, so with radius1 50 and radius2 about 14.1
            // (square size 10) a centre passes only when it lies closer than about 17.9 pixels.
            double dist = 2.0 * Math.Sqrt(xDiff * xDiff + yDiff * yDiff);
            // The inequality is strict and the distance never negative, so radius1 not larger than
            // radius2 always gives false.
            if (dist < radius1 - radius2)
            {
                return true;
            }

            return false;
        }

        //------------------------------------------------------------------------------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Color AverageRectangle(Bitmap input_bm, int x, int y, int wid, int hgt)
        {
            // Left and top are pulled to 0 without shrinking the size, so the cell keeps its full
            // width from the edge.
            if (x < 0)
            {
                x = 0;
            }

            // A cell reaching the right edge is cut to end one pixel before it; bitmap width 100,
            // x 95 and wid 10 give wid 4, sampling columns 95 to 98.
            if (x + wid >= input_bm.Width)
            {
                wid = input_bm.Width - x - 1;
            }

            // A cell with no columns left returns black rather than dividing by zero below.
            if (wid <= 0)
            {
                return Color.Black;
            }


            if (y < 0)
            {
                y = 0;
            }

            if (y + hgt >= input_bm.Height)
            {
                hgt = input_bm.Height - y - 1;
            }

            // The same clamping and black result apply vertically.
            if (hgt <= 0)
            {
                return Color.Black;
            }


            int area_average_r = 0;
            int area_average_g = 0;
            int area_average_b = 0;


            //Iterate through the box
            int i;
            int j;
            // Channel totals are summed over every pixel in the clamped box, row by row.
            for (j = 0; j < hgt; j++)
            {
                Color cPixel;
                for (i = 0; i < wid; i++)
                {
                    cPixel = input_bm.GetPixel(x + i, y + j);
                    area_average_r += cPixel.R;
                    area_average_g += cPixel.G;
                    area_average_b += cPixel.B;
                }
            }



            //Calculate the average
            area_average_r = area_average_r / (wid * hgt);
            area_average_g = area_average_g / (wid * hgt);
            area_average_b = area_average_b / (wid * hgt);

            // Integer division truncates each channel, and the result is fully opaque whatever the
            // source alpha was.
            return Color.FromArgb(255, area_average_r, area_average_g, area_average_b);
        }
    }
}
