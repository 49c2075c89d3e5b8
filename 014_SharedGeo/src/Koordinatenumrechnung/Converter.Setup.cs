using System;
using System.Globalization;
using System.IO;

namespace Shared.Geo.Koordinatenumrechnung
{
    internal partial class Converter
    {
        /// <summary>
        /// Sets up the conversion from sridSource to sridDest: both coordinate classes come from
        /// the parameter pool, and the transformation between their reference systems either from
        /// the pool's defaults or, when strParFile is given, from that file.
        /// </summary>
        public Converter(int sridSource, int sridDest, string strParFile)
        {
            this.sridSource = sridSource;
            this.sridDest = sridDest;
            _lckTransform = new object();
            _parameter = new Parameter();
            sourceCoordinates = _parameter.getCoordinateClassFromEPSGCode(sridSource);
            targetCoordinates = _parameter.getCoordinateClassFromEPSGCode(sridDest);
            if (sourceCoordinates == null || targetCoordinates == null)
                throw new NotSupportedException(string.Format("SRID {0} => {1}", sridSource, sridDest));

            _bUsesParFile = !string.IsNullOrEmpty(strParFile);
            transformation = _bUsesParFile
                ? ReadParFile(strParFile)
                : _parameter.getDefaultTrafoParameter(sourceCoordinates, targetCoordinates);
        }

        /// <summary>
        /// Reads the seven transformation parameters as EPSG gives them: shifts TX TY TZ [m],
        /// rotations RX RY RZ [arc seconds] and the scale difference [ppm], separated by blanks.
        /// </summary>
        private static Transformation ReadParFile(string strParFile)
        {
            string[] aValues = File.ReadAllText(strParFile).Split(new[] { ' ', '\t', '\r', '\n', ';' }, StringSplitOptions.RemoveEmptyEntries);
            var d = new double[7];
            for (int i = 0; i < 7; i++)
                d[i] = double.Parse(aValues[i], CultureInfo.InvariantCulture);
            return new Transformation(Path.GetFileName(strParFile), d[0], d[1], d[2], d[3], d[4], d[5], 1 + d[6] * Math.Pow(10, -6));
        }
    }
}
