using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using AlvoZo.PANOProcess.Utils;
using Shared.Core.Common;
using Shared.Formats.Panorama;
using Shared.Formats.Pointcloud;
using static AlvoZo.PANOProcess.Pointcloud.PointcloudConverter;

namespace AlvoZo.PANOProcess.Pointcloud.Datasources
{
    public class FaroBinaryScanDataInputSource : PointInputSource
    {
        public FaroBinaryScanDataInputSource(string strInputFile, PointInputSourceDescriptor parent)
            : base(parent)
        {
        }

        public override void Dispose()
        {
            throw new NotSupportedException();
        }

        public override string InputFile
        {
            get { throw new NotSupportedException(); }
        }

        public override GeometryDisjointTester InputRegion
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override long GetPointsReadCount()
        {
            throw new NotSupportedException();
        }

        public override void ResetProgress()
        {
            throw new NotSupportedException();
        }

        public override void SetMetas(List<VertexFieldType> listMetas)
        {
            throw new NotSupportedException();
        }

        public override long GetTotalPoints()
        {
            throw new NotSupportedException();
        }

        public override Envelope GetMinMax(TransformCoordinateDelegate delTransform = null)
        {
            throw new NotSupportedException();
        }

        public override void ReadPoints(PointReadContext context, CalcSqureMetersDelegate delCalcSqureMeters, TransformCoordinateDelegate delTransform, Func<bool> delRun = null)
        {
#if true
            return;                     //NOT YET IMPLEMENTED
#endif

            using (FileStream fs = new FileStream("SCANVIS20140918_100737_001.fls", FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                StreamReader sr = new StreamReader(fs);
                string strLine1 = sr.ReadLine();
                string strLine2 = sr.ReadLine();
                string strLine3 = sr.ReadLine();
                string strLine4 = sr.ReadLine();
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(strLine1).AppendLine(strLine2).AppendLine(strLine3).AppendLine(strLine4);
                fs.Position = 0;

                BinaryReader br = new BinaryReader(fs);
                byte[] bytesHeader = br.ReadBytes(sb.Length * 2);            //estimated: 2 bytes per char

                int cntZeros = 0;
                for (int idx = 0; idx < bytesHeader.Length; idx++)
                {
                    if (bytesHeader[idx] == 0)
                    {
                        cntZeros++;
                        if (cntZeros == 4)
                        {
                            cntZeros = idx - 3;
                            break;
                        }
                    }
                    else
                        cntZeros = 0;
                }

                fs.Position = cntZeros;

                //pre-test
                br = new BinaryReader(fs);
                byte[] bytes = br.ReadBytes(4);
                System.Diagnostics.Debug.Assert(bytes[0] == 0 && bytes[1] == 0 && bytes[2] == 0 && bytes[3] == 0);

                bool bZeroChecked = false;
                while(fs.Position < fs.Length)
                {
                    if (delRun != null && !delRun())
                        return;
                    double X = br.ReadDouble();
                    double Y = br.ReadDouble();
                    double Z = br.ReadDouble();
                    UInt16 range = br.ReadUInt16();

                    if (!bZeroChecked && (X != 0 || Y != 0 || Z != 0))
                    {
                        System.Diagnostics.Debugger.Break();
                        bZeroChecked = true;
                    }

                    if (bZeroChecked)
                    {

                    }
                }
            }
        }
    }
}
