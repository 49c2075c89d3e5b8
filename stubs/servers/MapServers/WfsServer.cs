// Stands in for the WFS servers the local vector database batch (Wfs2DbForm, through ogr2ogr)
// reads from, which can't be had here: /wfs answers GetCapabilities (WFS 1.1.0, one feature type
// in EPSG:25832), DescribeFeatureType (its XML schema: a name, a number and a point) and
// GetFeature (GML 3, every feature, or their count for resultType=hits).
using System;
using System.Globalization;
using System.Net;
using System.Text;

namespace MapServers
{
    /// <summary>
    /// The WFS stand-in.
    /// </summary>
    public class WfsServer : HttpServer
    {
        /// <summary>
        /// The feature type the WFS offers.
        /// </summary>
        public const string TypeName = "sw:trees";

        /// <summary>
        /// Its features: name, height and position (EPSG:25832).
        /// </summary>
        public static readonly object[][] Features =
        {
            new object[] { "Linde", 12.5, 691000.0, 5334000.0 },
            new object[] { "Eiche", 20.0, 691010.0, 5334010.0 },
            new object[] { "Buche", 17.25, 691020.0, 5334005.0 },
        };

        public WfsServer(int iPort = 0)
            : base(iPort)
        {
        }

        /// <summary>
        /// The service address (without query).
        /// </summary>
        public string WfsUrl
        {
            get { return BaseUrl + "wfs"; }
        }

        protected override void Handle(HttpListenerContext context)
        {
            if (!context.Request.Url.AbsolutePath.StartsWith("/wfs"))
            {
                Reply(context, 404, "text/plain", "not found");
                return;
            }

            string strRequest = Param(context, "REQUEST");
            if (string.Equals(strRequest, "GetCapabilities", StringComparison.OrdinalIgnoreCase))
            {
                Reply(context, 200, "text/xml", Capabilities());
            }
            else if (string.Equals(strRequest, "DescribeFeatureType", StringComparison.OrdinalIgnoreCase))
            {
                // The schema is the same whatever TYPENAME asks for, where a WFS answers an
                // unknown type name with an exception.
                Reply(context, 200, "text/xml",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                    "<xsd:schema xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:gml=\"http://www.opengis.net/gml\" xmlns:sw=\"http://example.org/sw\" targetNamespace=\"http://example.org/sw\" elementFormDefault=\"qualified\">\n" +
                    "<xsd:import namespace=\"http://www.opengis.net/gml\" schemaLocation=\"http://schemas.opengis.net/gml/3.1.1/base/gml.xsd\"/>\n" +
                    "<xsd:complexType name=\"treesType\"><xsd:complexContent><xsd:extension base=\"gml:AbstractFeatureType\"><xsd:sequence>\n" +
                    "<xsd:element name=\"name\" type=\"xsd:string\" minOccurs=\"0\"/>\n" +
                    "<xsd:element name=\"height\" type=\"xsd:double\" minOccurs=\"0\"/>\n" +
                    "<xsd:element name=\"geom\" type=\"gml:PointPropertyType\" minOccurs=\"0\"/>\n" +
                    "</xsd:sequence></xsd:extension></xsd:complexContent></xsd:complexType>\n" +
                    "<xsd:element name=\"trees\" type=\"sw:treesType\" substitutionGroup=\"gml:_Feature\"/>\n" +
                    "</xsd:schema>");
            }
            else if (string.Equals(strRequest, "GetFeature", StringComparison.OrdinalIgnoreCase))
            {
                // Filters, BBOX, MAXFEATURES, SRSNAME and TYPENAME are ignored: every call lists
                // all three features with a fixed timeStamp, where a WFS would apply them.
                bool bHits = string.Equals(Param(context, "RESULTTYPE"), "hits", StringComparison.OrdinalIgnoreCase);
                StringBuilder sb = new StringBuilder();
                sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<wfs:FeatureCollection xmlns:wfs=\"http://www.opengis.net/wfs\" xmlns:gml=\"http://www.opengis.net/gml\" xmlns:sw=\"http://example.org/sw\" numberOfFeatures=\"")
                  .Append(Features.Length).Append("\" timeStamp=\"2024-01-01T00:00:00\">\n");
                if (!bHits)
                {
                    for (int i = 0; i < Features.Length; i++)
                    {
                        object[] f = Features[i];
                        sb.Append("<gml:featureMember><sw:trees gml:id=\"trees.").Append(i + 1).Append("\">")
                          .Append("<sw:name>").Append(f[0]).Append("</sw:name>")
                          .Append("<sw:height>").Append(((double)f[1]).ToString(CultureInfo.InvariantCulture)).Append("</sw:height>")
                          .Append("<sw:geom><gml:Point srsName=\"urn:ogc:def:crs:EPSG::25832\"><gml:pos>")
                          .Append(((double)f[2]).ToString(CultureInfo.InvariantCulture)).Append(' ').Append(((double)f[3]).ToString(CultureInfo.InvariantCulture))
                          .Append("</gml:pos></gml:Point></sw:geom></sw:trees></gml:featureMember>\n");
                    }
                }
                sb.Append("</wfs:FeatureCollection>");
                Reply(context, 200, "text/xml; subtype=gml/3.1.1", sb.ToString());
            }
            else
            {
                Reply(context, 200, "text/xml",
                    "<?xml version=\"1.0\"?><ows:ExceptionReport xmlns:ows=\"http://www.opengis.net/ows\" version=\"1.1.0\"><ows:Exception exceptionCode=\"OperationNotSupported\"><ows:ExceptionText>" + strRequest + "</ows:ExceptionText></ows:Exception></ows:ExceptionReport>");
            }
        }

        private static string Param(HttpListenerContext context, string strName)
        {
            foreach (string strKey in context.Request.QueryString.AllKeys)
            {
                if (string.Equals(strKey, strName, StringComparison.OrdinalIgnoreCase))
                {
                    return context.Request.QueryString[strKey];
                }
            }
            return null;
        }

        private string Capabilities()
        {
            string strGet = "<ows:DCP><ows:HTTP><ows:Get xlink:href=\"" + WfsUrl + "?\"/></ows:HTTP></ows:DCP>";
            // Only GetCapabilities, DescribeFeatureType and GetFeature are listed, with no
            // Filter_Capabilities section, which WFS 1.1.0 capabilities documents normally carry.
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                "<wfs:WFS_Capabilities version=\"1.1.0\" xmlns:wfs=\"http://www.opengis.net/wfs\" xmlns:ows=\"http://www.opengis.net/ows\" xmlns:ogc=\"http://www.opengis.net/ogc\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" xmlns:sw=\"http://example.org/sw\">\n" +
                "<ows:ServiceIdentification><ows:Title>Stand-in WFS</ows:Title><ows:ServiceType>WFS</ows:ServiceType><ows:ServiceTypeVersion>1.1.0</ows:ServiceTypeVersion></ows:ServiceIdentification>\n" +
                "<ows:OperationsMetadata>" +
                "<ows:Operation name=\"GetCapabilities\">" + strGet + "</ows:Operation>" +
                "<ows:Operation name=\"DescribeFeatureType\">" + strGet + "</ows:Operation>" +
                "<ows:Operation name=\"GetFeature\">" + strGet + "<ows:Parameter name=\"resultType\"><ows:Value>results</ows:Value><ows:Value>hits</ows:Value></ows:Parameter></ows:Operation>" +
                "</ows:OperationsMetadata>\n" +
                "<wfs:FeatureTypeList><wfs:FeatureType><wfs:Name>" + TypeName + "</wfs:Name><wfs:Title>Trees</wfs:Title>" +
                "<wfs:DefaultSRS>urn:ogc:def:crs:EPSG::25832</wfs:DefaultSRS>" +
                "<ows:WGS84BoundingBox><ows:LowerCorner>11.0 48.0</ows:LowerCorner><ows:UpperCorner>12.0 49.0</ows:UpperCorner></ows:WGS84BoundingBox>" +
                "</wfs:FeatureType></wfs:FeatureTypeList>\n" +
                "</wfs:WFS_Capabilities>";
        }
    }
}
