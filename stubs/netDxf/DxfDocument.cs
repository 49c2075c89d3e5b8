// Stand-in for netDxf's DxfDocument (netDxf 2.x is not served): the drawing that 001's exporters
// fill with layers, points and polylines and save as an ASCII DXF file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Tables;

namespace netDxf
{
    /// <summary>
    /// A DXF drawing: header variables, layers and entities.
    /// </summary>
    public class DxfDocument
    {
        #region Fields

        private readonly List<EntityObject> _listEntities = new List<EntityObject>();

        #endregion

        #region Properties

        /// <summary>
        /// AcadVer is stored, but Save ignores it and always writes an R12 (AC1009) header, whereas
        /// netDxf writes the drawing in the version set here.
        /// </summary>
        public HeaderVariables DrawingVariables { get; } = new HeaderVariables();

        /// <summary>
        /// This collection starts empty, so Contains("0") is false, and Save adds layer "0" on its
        /// own; netDxf's document already holds layer "0".
        /// </summary>
        public Layers Layers { get; } = new Layers();

        public IList<EntityObject> Entities => _listEntities;

        #endregion

        #region Methods

        /// <summary>
        /// Adds an entity; its layer joins the drawing's layers.
        /// </summary>
        public void AddEntity(EntityObject entity)
        {
            if (entity.Layer != null && !Layers.Contains(entity.Layer.Name)) Layers.Add(entity.Layer);
            _listEntities.Add(entity);
        }

        /// <summary>
        /// Writes the drawing as ASCII DXF (header, layer table, entities; R12 entity layout, which
        /// every DXF reader takes). The binary form is not written.
        /// </summary>
        public bool Save(string file, bool isBinary)
        {
            // isBinary is ignored and the text is always ASCII, whereas netDxf writes binary DXF
            // when it is true.
            var sb = new StringBuilder();
            void Pair(int code, object value) => sb.Append(code).Append("\r\n").Append(Convert.ToString(value, CultureInfo.InvariantCulture)).Append("\r\n");

            Pair(0, "SECTION"); Pair(2, "HEADER");
            Pair(9, "$ACADVER"); Pair(1, "AC1009");
            Pair(0, "ENDSEC");

            Pair(0, "SECTION"); Pair(2, "TABLES");
            Pair(0, "TABLE"); Pair(2, "LAYER"); Pair(70, Layers.Count + 1);
            foreach (var layer in new[] { new Layer("0") }.Concat(Layers))
            {
                Pair(0, "LAYER"); Pair(2, layer.Name); Pair(70, 0); Pair(62, layer.Color.Index); Pair(6, "CONTINUOUS");
            }
            Pair(0, "ENDTAB");
            Pair(0, "ENDSEC");

            Pair(0, "SECTION"); Pair(2, "ENTITIES");
            foreach (var entity in _listEntities)
            {
                string strLayer = entity.Layer?.Name ?? "0";
                if (entity is Point point)
                {
                    Pair(0, "POINT"); Pair(8, strLayer); Pair(62, entity.Color.Index);
                    Pair(10, point.Position.X); Pair(20, point.Position.Y); Pair(30, point.Position.Z);
                }
                else if (entity is Polyline polyline)
                {
                    // 3-D polyline (flag 8), closed adds flag 1.
                    Pair(0, "POLYLINE"); Pair(8, strLayer); Pair(62, entity.Color.Index); Pair(66, 1);
                    Pair(10, 0.0); Pair(20, 0.0); Pair(30, 0.0); Pair(70, 8 | (polyline.IsClosed ? 1 : 0));
                    foreach (var vertex in polyline.Vertexes)
                    {
                        Pair(0, "VERTEX"); Pair(8, strLayer);
                        Pair(10, vertex.Position.X); Pair(20, vertex.Position.Y); Pair(30, vertex.Position.Z); Pair(70, 32);
                    }
                    Pair(0, "SEQEND"); Pair(8, strLayer);
                }
            }
            Pair(0, "ENDSEC");
            Pair(0, "EOF");

            File.WriteAllText(file, sb.ToString(), Encoding.ASCII);
            return true;
        }

        #endregion
    }

    /// <summary>
    /// The drawing's layers, by name.
    /// </summary>
    public class Layers : List<Layer>
    {
        public bool Contains(string name) => Find(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase)) != null;

        public Layer this[string name] => Find(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// A second layer with a name already held is simply appended; netDxf returns the layer it
        /// already has under that name.
        /// </summary>
        public new Layer Add(Layer layer)
        {
            base.Add(layer);
            return layer;
        }
    }

    /// <summary>
    /// A point in drawing units.
    /// </summary>
    public struct Vector3
    {
        public double X;
        public double Y;
        public double Z;

        public Vector3(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    /// <summary>
    /// An AutoCAD colour index, taken from the nearest of the basic colours.
    /// </summary>
    public class AciColor
    {
        private static readonly System.Drawing.Color[] _arrBasic =
        {
            System.Drawing.Color.Black, System.Drawing.Color.Red, System.Drawing.Color.Yellow, System.Drawing.Color.Lime,
            System.Drawing.Color.Cyan, System.Drawing.Color.Blue, System.Drawing.Color.Magenta, System.Drawing.Color.White
        };

        public short Index { get; }

        public AciColor(short index) { Index = index; }

        /// <summary>
        /// The index is chosen only among eight basic colours, whereas netDxf looks for the nearest
        /// of its whole index palette.
        /// </summary>
        public AciColor(System.Drawing.Color color)
        {
            // 7 is white on dark and black on light backgrounds, the index for black as for white.
            int iBest = 0, iBestDist = int.MaxValue;
            for (int i = 0; i < _arrBasic.Length; i++)
            {
                int dr = color.R - _arrBasic[i].R, dg = color.G - _arrBasic[i].G, db = color.B - _arrBasic[i].B;
                int dist = dr * dr + dg * dg + db * db;
                if (dist < iBestDist) { iBestDist = dist; iBest = i; }
            }
            Index = (short)(iBest == 0 || iBest == 7 ? 7 : iBest);
        }

        public static AciColor ByLayer => new AciColor(256);
    }
}

namespace netDxf.Header
{
    public enum DxfVersion
    {
        AutoCad12, AutoCad2000, AutoCad2004, AutoCad2007, AutoCad2010, AutoCad2013, AutoCad2018
    }

    public class HeaderVariables
    {
        public DxfVersion AcadVer { get; set; } = DxfVersion.AutoCad2000;
    }
}

namespace netDxf.Tables
{
    public class Layer
    {
        public string Name { get; }

        public AciColor Color { get; set; } = new AciColor(7);

        public Layer(string name) { Name = name; }
    }
}

namespace netDxf.Entities
{
    public abstract class EntityObject
    {
        public Tables.Layer Layer { get; set; }

        public AciColor Color { get; set; } = AciColor.ByLayer;
    }

    public class Point : EntityObject
    {
        public Vector3 Position { get; set; }

        public Point(Vector3 position) { Position = position; }
    }

    public class PolylineVertex
    {
        public Vector3 Position { get; set; }

        public PolylineVertex(double x, double y, double z) { Position = new Vector3(x, y, z); }
    }

    public class Polyline : EntityObject
    {
        public List<PolylineVertex> Vertexes { get; }

        public bool IsClosed { get; set; }

        public Polyline(List<PolylineVertex> vertexes, bool isClosed) { Vertexes = vertexes; IsClosed = isClosed; }
    }
}
