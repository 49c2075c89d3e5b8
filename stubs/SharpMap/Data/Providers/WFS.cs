// Stand-in for SharpMap.Data.Providers.WFS: the features of one feature type of a WFS server
// (GetFeature, WFS 1.0.0 or 1.1.0), with their simple attributes and GML 2/3 geometries.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml.Linq;

using NetTopologySuite.Geometries;

namespace SharpMap.Data.Providers
{
    /// <summary>
    /// A feature type of a WFS server.
    /// </summary>
    public class WFS : PreparedGeometryProvider
    {
        public enum WFSVersionEnum
        {
            WFS1_0_0,
            WFS1_1_0
        }

        private static readonly GeometryFactory _factory = new GeometryFactory();
        private readonly string _strUrl;
        private readonly string _strFeatureType;
        private readonly WFSVersionEnum _version;

        /// <summary>
        /// nsPrefix is never stored and no request is made here, and getCapabilitiesUri later
        /// serves directly as the base of the GetFeature URL; SharpMap's WFS reads the server's
        /// capabilities when constructed and takes the GetFeature address from them.
        /// </summary>
        public WFS(string getCapabilitiesUri, string nsPrefix, string featureType, WFSVersionEnum wfsVersion)
        {
            _strUrl = getCapabilitiesUri;
            _strFeatureType = featureType;
            _version = wfsVersion;
        }

        public ICredentials Credentials { get; set; }

        public override string ConnectionID
        {
            get { return _strUrl; }
        }

        #region Reading

        private FeatureDataTable Read(Envelope box)
        {
            var ci = CultureInfo.InvariantCulture;
            string strUrl = _strUrl + (_strUrl.Contains("?") ? "&" : "?") +
                            "SERVICE=WFS&VERSION=" + (_version == WFSVersionEnum.WFS1_0_0 ? "1.0.0" : "1.1.0") +
                            "&REQUEST=GetFeature&TYPENAME=" + Uri.EscapeDataString(_strFeatureType);
            if (box != null && !box.IsNull)
            {
                strUrl += string.Format(ci, "&BBOX={0},{1},{2},{3}", box.MinX, box.MinY, box.MaxX, box.MaxY);
            }
            var request = (HttpWebRequest)WebRequest.Create(strUrl);
            request.Credentials = Credentials;
            request.Timeout = 10000;
            XDocument doc;
            using (var response = request.GetResponse())
            using (var stream = response.GetResponseStream())
            {
                doc = XDocument.Load(stream);
            }

            var table = new FeatureDataTable { TableName = _strFeatureType };
            var features = doc.Root.Elements().Where(e => e.Name.LocalName == "featureMember").SelectMany(e => e.Elements())
                .Concat(doc.Root.Elements().Where(e => e.Name.LocalName == "featureMembers").SelectMany(e => e.Elements()));
            foreach (var feature in features)
            {
                var row = table.NewRow();
                foreach (var property in feature.Elements())
                {
                    var geomElement = property.Elements().FirstOrDefault();
                    if (geomElement != null)
                    {
                        row.Geometry = row.Geometry ?? ParseGeometry(geomElement);
                        continue;
                    }
                    string strName = property.Name.LocalName;
                    if (!table.Columns.Contains(strName))
                    {
                        table.Columns.Add(strName, typeof(string));
                    }
                    row[strName] = property.Value;
                }
                if (row.Geometry != null)
                {
                    table.Rows.Add(row);
                }
            }
            return table;
        }

        private static Coordinate[] ParseCoordinates(XElement e)
        {
            var ci = CultureInfo.InvariantCulture;
            var coords = new List<Coordinate>();
            foreach (var element in e.DescendantsAndSelf())
            {
                switch (element.Name.LocalName)
                {
                    case "coordinates":
                        foreach (var tuple in element.Value.Split(new[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            var parts = tuple.Split(',');
                            coords.Add(new Coordinate(double.Parse(parts[0], ci), double.Parse(parts[1], ci)));
                        }
                        break;
                    case "pos":
                    case "posList":
                        int iDim = (int?)element.Attribute("srsDimension") ?? 2;
                        var values = element.Value.Split(new[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries).Select(v => double.Parse(v, ci)).ToArray();
                        for (int i = 0; i + 1 < values.Length; i += iDim)
                        {
                            coords.Add(new Coordinate(values[i], values[i + 1]));
                        }
                        break;
                }
            }
            return coords.ToArray();
        }

        private static Geometry ParseGeometry(XElement e)
        {
            switch (e.Name.LocalName)
            {
                case "Point":
                    return _factory.CreatePoint(ParseCoordinates(e)[0]);
                case "LineString":
                case "Curve":
                    return _factory.CreateLineString(ParseCoordinates(e));
                case "Polygon":
                case "Surface":
                    var rings = e.Descendants().Where(r => r.Name.LocalName == "LinearRing").Select(r => _factory.CreateLinearRing(ParseCoordinates(r))).ToList();
                    return rings.Count == 0 ? null : _factory.CreatePolygon(rings[0], rings.Skip(1).ToArray());
                default:
                    // multi geometries: their members' geometries
                    var parts = e.Elements().SelectMany(m => m.Elements()).Select(ParseGeometry).Where(g => g != null).ToArray();
                    return parts.Length == 0 ? null : _factory.BuildGeometry(parts);
            }
        }

        #endregion

        #region IProvider

        public override Envelope GetExtents()
        {
            var env = new Envelope();
            foreach (var row in Read(null))
            {
                env.ExpandToInclude(row.Geometry.EnvelopeInternal);
            }
            return env;
        }

        public override Collection<Geometry> GetGeometriesInView(Envelope bbox)
        {
            return new Collection<Geometry>(Read(bbox).Select(r => r.Geometry).ToList());
        }

        public override Collection<uint> GetObjectIDsInView(Envelope bbox)
        {
            return new Collection<uint>(Enumerable.Range(0, Read(bbox).Rows.Count).Select(i => (uint)i).ToList());
        }

        public override Geometry GetGeometryByID(uint oid)
        {
            return GetFeature(oid)?.Geometry;
        }

        public override FeatureDataRow GetFeature(uint rowId)
        {
            var table = Read(null);
            return rowId < table.Rows.Count ? table[(int)rowId] : null;
        }

        public override int GetFeatureCount()
        {
            return Read(null).Rows.Count;
        }

        public override void ExecuteIntersectionQuery(Envelope box, FeatureDataSet ds)
        {
            ds.Tables.Add(Read(box));
        }

        protected override void OnExecuteIntersectionQuery(Geometry geom, FeatureDataSet ds)
        {
            var table = Read(geom.EnvelopeInternal);
            foreach (var row in table.ToList())
            {
                if (!geom.Intersects(row.Geometry))
                {
                    table.Rows.Remove(row);
                }
            }
            ds.Tables.Add(table);
        }

        #endregion
    }
}
