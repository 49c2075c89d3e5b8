/*
 * Keeps the overlay state of one street part, its visibility and colour, in step with that part's
 * row in its layer table, found by PK_UID. SetVisible and SetColor act only when the value
 * changes. They either run an UPDATE and ask AlvoZoNET to refresh that feature, or, when a
 * dictionary is passed, just record the new text under the part's key. The geometry is read from
 * the database on first use and cached, and the bounding box is built from it lazily. Overlays
 * equal each other only by reference, but they equal other materials by colour.
 */
namespace AlvoZo.UI.Tools.RoadCondition
{
    using Microsoft.VisualBasic;
    using GeoAPI.Geometries;
    using AlvoZo.NET;
    using AlvoZo.UI.Tools.VectorData;
    using AlvoZo.XML.Tools;
    using global::Shared.Geo.Common;
    using global::Shared.Geo.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Windows.Forms;

    public class Overlay : IOverlayMaterial, IEquatable<IOverlayMaterial>
    {
        /// <summary>
        /// The street part whose layer and PK_UID select the row that every update and geometry
        /// read targets.
        /// </summary>
        private readonly StreetPart _streetPart;
        internal readonly RoadConditionDataManager _roadConditionDataManager;
        private IGeometry _geom;
        private bool _visible;
        /// <summary>
        /// Must be set before BuildBBox runs, or before SetColor is called with the
        /// StreetSetMaterialAction reason, since both dereference it.
        /// </summary>
        private OverlayTag _tag;
        private Location _position;
        /// <summary>
        /// Stays null while the geometry is missing or empty, so each BoundingBox read tries to
        /// build it again.
        /// </summary>
        private BoundingBox3D _boundingBox;
        private System.Drawing.Color _color;

        public Overlay(StreetPart streetPart, RoadConditionDataManager roadConditionDataManager, bool bVisible, System.Drawing.Color c)
        {
            this._streetPart = streetPart;
            this._roadConditionDataManager = roadConditionDataManager;
            this._visible = bVisible;
            this._color = c;
        }

        public override string ToString()
        {
            if ((this.Tag != null) && (this.Tag.Part != null))
            {
                return this.Tag.Part.Name;
            }
            return base.ToString();
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// With updatedIds only the key and the text "true" or "false" are recorded, overwriting
        /// any earlier entry for that key. No database write or feature refresh happens in that
        /// case. The flag is updated after the direct write, so a throwing command leaves it
        /// unchanged.
        /// </summary>
        public void SetVisible(bool value, Dictionary<int, string> updatedIds = null)
        {
            if (this._visible != value)
            {
                string strVisible = value ? "true" : "false";
                RoadConditionSettings.LayerWrapper layer = this._streetPart.Layer;
                if (updatedIds != null)
                {
                    updatedIds[this._streetPart.PK_UID] = strVisible;
                }
                else
                {
                    DbConnection oConnection = this._roadConditionDataManager._factory.GetConnection(layer, null);
                    using (DbCommand command = oConnection.CreateCommand())
                    {
                        // When the layer's key is a string column, the PK_UID is wrapped in single
                        // quotes; otherwise it is written as a bare number.
                        string strKeyQuote = layer.UseStringQuery ? "'" : "";
                        command.CommandText = "UPDATE " + layer.Name + " SET vis_overlay = " + strVisible + " WHERE PK_UID = " + strKeyQuote + this._streetPart.PK_UID.ToString() + strKeyQuote + ";";
                        command.ExecuteNonQuery();
                    }
                    // Refreshes only this one feature on the map after its row has changed.
                    AlvoZoNET.UpdateFeatures(layer.LayerId, "PK_UID", new string[] { this._streetPart.PK_UID.ToString() });
                }
                this._visible = value;
            }
        }

        public void SetColor(System.Drawing.Color c, Dictionary<int, string> updatedColors = null, string reason = null)
        {
            // Comparing the four channels instead of using Color.Equals means a named colour and
            // an unnamed one with the same ARGB value count as equal, so no write happens.
            if (((c.R != this._color.R) || (c.G != this._color.G)) || ((c.B != this._color.B) || (c.A != this._color.A)))
            {
                // Alpha comes first, so A=255, R=16, G=32, B=0 gives "#FF102000".
                string strColor = string.Format("#{0}{1}{2}{3}", new object[] { c.A.ToString("X2"), c.R.ToString("X2"), c.G.ToString("X2"), c.B.ToString("X2") });
                RoadConditionSettings.LayerWrapper layer = this._streetPart.Layer;
                if (updatedColors != null)
                {
                    updatedColors[this._streetPart.PK_UID] = strColor;
                }
                else
                {
                    DbConnection oConnection = this._roadConditionDataManager._factory.GetConnection(layer, null);
                    using (DbCommand command = oConnection.CreateCommand())
                    {
                        string strKeyQuote = layer.UseStringQuery ? "'" : "";
                        // The colour text is always quoted; only the key follows the layer's flag.
                        command.CommandText = "UPDATE " + layer.Name + " SET color = '" + strColor + "' WHERE PK_UID = " + strKeyQuote + this._streetPart.PK_UID.ToString() + strKeyQuote + ";";
                        command.ExecuteNonQuery();
                    }
                    AlvoZoNET.UpdateFeatures(layer.LayerId, "PK_UID", new string[] { this._streetPart.PK_UID.ToString() });
                    // Only the direct-write path refreshes the 2D map, and only for this reason;
                    // batched updates never trigger it here.
                    if (reason == "StreetSetMaterialAction")
                    {
                        this.Tag.Tab1.Update2DMap();
                    }
                }
                this._color = c;
            }
        }

        /// <summary>
        /// Z values that are NaN or exactly 0 are skipped, so Z values 0, 12.5 and 10 give a box
        /// from 10 to 12.5. For terrain-relative layers, both bounds become the terrain level at
        /// the centroid, which gives a flat box.
        /// </summary>
        private void BuildBBox()
        {
            if (this._geom == null)
            {
                this.GetGeometry();
            }
            if ((this._geom != null) && !this._geom.IsEmpty)
            {
                Envelope envelopeInternal = this._geom.EnvelopeInternal;
                double dMinZ = double.MaxValue;
                double dMaxZ = double.MinValue;
                foreach (Coordinate coordinate in this._geom.Coordinates)
                {
                    if (!double.IsNaN(coordinate.Z) && (coordinate.Z != 0.0))
                    {
                        dMinZ = Math.Min(dMinZ, coordinate.Z);
                        dMaxZ = Math.Max(dMaxZ, coordinate.Z);
                    }
                }
                if (this.Tag.Part.Layer.HeightOffsetRelativeToTerrain)
                {
                    Coordinate coordinate2 = this._geom.Centroid.Coordinate;
                    dMinZ = dMaxZ = AlvoZoNET.GetTerrainLevelAtPosition(coordinate2.X, coordinate2.Y, coordinate2.Z);
                }
                this._boundingBox = new BoundingBox3D(new GeoVector3(envelopeInternal.MinX, envelopeInternal.MinY, dMinZ), new GeoVector3(envelopeInternal.MaxX, envelopeInternal.MaxY, dMaxZ));
            }
        }

        /// <summary>
        /// Returns the cached geometry if there is one; otherwise it reads the geometry by PK_UID
        /// and caches it. An empty geometry fetched on this call is returned as null.
        /// </summary>
        public IGeometry GetGeometry()
        {
            if (this._geom != null)
            {
                return this._geom;
            }
            RoadConditionSettings.LayerWrapper layer = this._streetPart.Layer;
            DbConnection connection = this._roadConditionDataManager._factory.GetConnection(layer, null);
            this._geom = VectorLayerTools.FetchGeometry(connection, layer.Name, this._streetPart.PK_UID);
            if ((this._geom != null) && this._geom.IsEmpty)
            {
                return null;
            }
            return this._geom;
        }

        public bool Visible
        {
            get
            {
                return this._visible;
            }
        }

        internal OverlayTag Tag
        {
            get
            {
                return this._tag;
            }
            set
            {
                this._tag = value;
            }
        }

        public Location Position
        {
            get
            {
                return this._position;
            }
            set
            {
                this._position = value;
            }
        }

        public BoundingBox3D BoundingBox
        {
            get
            {
                if (this._boundingBox == null)
                {
                    this.BuildBBox();
                }
                return this._boundingBox;
            }
        }

        public IOverlayMaterial GetPartMaterial()
        {
            return this;
        }

        /// <summary>
        /// Copies only the other material's colour, through SetColor's direct-write path. Passing
        /// this overlay itself does nothing.
        /// </summary>
        public void SetPartMaterial(IOverlayMaterial material)
        {
            if (!ReferenceEquals(material, this))
            {
                this.SetColor(material.Color, null, null);
            }
        }

        public System.Drawing.Color Color
        {
            get
            {
                return this._color;
            }
        }

        /// <summary>
        /// Keeps the RGB channels and goes through SetColor, so a changed alpha is written to the
        /// database. Color.FromArgb throws for values outside 0 to 255.
        /// </summary>
        public int Alpha
        {
            get
            {
                return this._color.A;
            }
            set
            {
                if (value != this._color.A)
                {
                    this.SetColor(System.Drawing.Color.FromArgb(value, this._color.R, this._color.G, this._color.B), null, null);
                }
            }
        }

        /// <summary>
        /// An Overlay argument is compared by reference; any other IOverlayMaterial is compared by
        /// colour through Equals(IOverlayMaterial).
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Overlay)
            {
                return base.Equals(obj);
            }
            if (obj is IOverlayMaterial)
            {
                return this.Equals(obj as IOverlayMaterial);
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Against another Overlay only identity counts, even when the colours are equal. Against
        /// any other material, Color.Equals decides.
        /// </summary>
        public bool Equals(IOverlayMaterial other)
        {
            if (other is Overlay)
            {
                return ReferenceEquals(this, other);
            }
            if (other == null)
            {
                return false;
            }
            return (!ReferenceEquals(this, other) ? other.Color.Equals(this.Color) : true);
        }

        /// <summary>
        /// Reference-based hash, matching the identity equality between overlays.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
