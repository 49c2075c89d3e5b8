/*
 * Converts image pixel coordinates into azimuth and elevation angles, and writes an undistorted
 * copy of an image. main builds a camera matrix and distortion coefficients from fixed values and
 * sends three pixels through getAzElVecFromPixelCoordinate. That method undistorts each pixel,
 * lifts it to a normalized ray, rotates and offsets the ray, and passes the result to getAzEl for
 * the two angles. The same matrices then undistort test2.tif into teststt.tif.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using Emgu.CV.Util;

namespace AlvoZo
{
    class OpenCVPlayground
    {
        /// <summary>
        /// X is the azimuth, atan2(dy, dx), in radians within [-π, π]. Y is the elevation, asin(dz
        /// / length), within [-π/2, π/2]. A difference of (1, 1, 0) gives X ≈ 0.785 and Y = 0. If
        /// from equals to, the length is zero and Y becomes NaN.
        /// </summary>
        private PointF getAzEl(Matrix<double> from, Matrix<double> to)
        {
            PointF outf = new PointF();
            Emgu.CV.Structure.MCvPoint3D64f vec = new Emgu.CV.Structure.MCvPoint3D64f();
            vec.X = to[0,0] - from[0, 0];
            vec.Y = to[1,0] - from[1, 0];
            vec.Z = to[2,0] - from[2, 0];
            outf.X = (float)Math.Atan2(vec.Y, vec.X);
            Matrix<double> v2 = new Matrix<double>(new double[,] { { vec.X }, { vec.Y }, { vec.Z } });
            double norm = CvInvoke.Norm(v2);
            outf.Y = (float)Math.Asin(vec.Z / norm);

            return outf;
        }

        private PointF getAzElVecFromPixelCoordinate(Matrix<double> _tvec, Matrix<double> _rvec, PointF _pt, Matrix<double> _cameraMatrix, Matrix<double> _distortionMatrix)
        {
        
            PointF outpt = new PointF();

            /// Input distortion corrected pt
            VectorOfPointF pt = new VectorOfPointF(new[] { _pt });

            /// Output location
            VectorOfPointF newpt = new VectorOfPointF(1);

            /// Remove distortion
            /// Note that here we are effectively changing the camera matrix to the 'new' camera matrix, which becomes problematic if we want to subsequently recreate lines to the horizon etc.
            CvInvoke.UndistortPoints(pt, newpt, _cameraMatrix, _distortionMatrix, null, _cameraMatrix);

            // UndistortPoints was given _cameraMatrix as its projection, so newpt is still in
            // pixels. Appending 1 and multiplying by the inverse camera matrix below gives a
            // normalized ray with z = 1. The principal point (1226, 920) does not move under
            // undistortion, so it maps to (0, 0, 1).
            double[] homo_coords = new double[]{newpt[0].X, newpt[0].Y, 1};
            Matrix<double> homo = new Matrix<double>(new double[,] {{homo_coords[0]}, { homo_coords[1] }, { homo_coords[2] }});
            
            Matrix<double> invMat = new Matrix<double>(_cameraMatrix.Cols, _cameraMatrix.Rows);
            CvInvoke.Invert(_cameraMatrix, invMat, DecompMethod.LU);

            homo = invMat * homo;

            Matrix<double> _rmat = new Matrix<double>(3, 3);
            // Rodrigues turns the 3x1 axis-angle vector into a 3x3 rotation matrix. Its transpose
            // is the inverse rotation, which is applied before _tvec is added.
            CvInvoke.Rodrigues(_rvec, _rmat);

            // clicked point in 3d space?
            Matrix<double> dst = _rmat.Transpose();
            Matrix<double> result = dst * homo + _tvec;
            // getAzEl takes its angles from the difference result minus this freshly allocated 3x1
            // matrix.
            Matrix<double> pt3d1 = new Matrix<double>(3, 1);

            outpt = getAzEl(pt3d1, result);
            return outpt;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void main()
        {

            // The loop has no exit, so the three angle lines are printed and the image is reread
            // and rewritten on every pass until the process is stopped.
            for (;;)
            {
            
            double fx1 = 3.4424195113e-6;
            double fy1 = 3.4459620309e-6;
            double disto1 = -0.054754287481852;
            double disto2 = 0.107157384144378;
            double disto3 = -0.0018271560652409;
            double disto4 = -0.0019180672565909;
            // Lever arm
            double lx1 = 0.01838932412;
            double ly1 = 2.48014721300000;
            double lz1 = 2.835244223;
            // Launch Angle
            double tpitch =     1.46166994800000;
            double troll =      0.00922468103600000;
            double tyaw =       0.003938373136;



            // Each focal length in pixels is the shared numerator divided by fx1 or fy1. The third
            // column places the principal point at (1226, 920), which is also the second sample
            // pixel below.
            double[,] mat = new[,] { {0.0049554083777574    / fx1,0,                        1226}, 
                                    {0,                     0.0049554083777574  / fy1,      920}, 
                                    {0,                     0,                              1}};

            // OpenCV reads four coefficients as k1, k2, p1, p2, that is, two radial and two
            // tangential terms.
            double[,] dmat = new[,] { {disto1}, { disto2 }, { disto3 }, { disto4 } };
          

            Matrix<double> cameraMatrix = new Matrix<double>(mat);
            Matrix<double> distortionMatrix = new Matrix<double>(dmat);



            double[,] tvec = new[,] { {tpitch}, { troll }, { tyaw } };
            double[,] pt = new[,] {{lx1}, {ly1},  {lz1}};
            Matrix<double> theta = new Matrix<double>(pt);
            Matrix<double> cameraTVec = new Matrix<double>(tvec);
            Point ptLower = new Point(100, 100);
            // The Point converts implicitly to PointF. Each call repeats the undistortion, the
            // matrix inversion and the Rodrigues conversion from scratch.
            PointF outAzEl = getAzElVecFromPixelCoordinate(theta, cameraTVec, ptLower, cameraMatrix, distortionMatrix);
            Console.WriteLine("{0} {1}",outAzEl.X, outAzEl.Y);

            ptLower = new Point(1226,920);
            outAzEl = getAzElVecFromPixelCoordinate(theta, cameraTVec, ptLower, cameraMatrix, distortionMatrix);
            Console.WriteLine("{0} {1}", outAzEl.X, outAzEl.Y);

            // This pixel is four pixels right of the principal point, so its angles differ only
            // slightly from those printed on the previous line.
            ptLower = new Point(1230, 920);
            outAzEl = getAzElVecFromPixelCoordinate(theta, cameraTVec, ptLower, cameraMatrix, distortionMatrix);
            Console.WriteLine("{0} {1}", outAzEl.X, outAzEl.Y);

            string image = @"test2.tif";
            Image<Bgr, byte> img = new Image<Bgr, byte>(image);

            Image<Bgr, byte> dst = img.Clone();
            // dst starts as a clone, so it already has the source's size and type when Undistort
            // writes into it. Both file paths are relative to the working directory.
            CvInvoke.Undistort(img, dst, cameraMatrix, distortionMatrix);

            string dst_image = @"teststt.tif";
            dst.Save(dst_image);
            }
        }
 
    }
}
