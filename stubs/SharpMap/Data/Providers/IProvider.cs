// Stand-in for SharpMap.Data.Providers.IProvider, GeometryProvider and PreparedGeometryProvider:
// the data sources of the vector and label layers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using NetTopologySuite.Geometries;

namespace SharpMap.Data.Providers
{
    /// <summary>
    /// A source of features for a layer.
    /// </summary>
    public interface IProvider : IDisposable
    {
        string ConnectionID { get; }
        bool IsOpen { get; }
        int SRID { get; set; }
        void Open();
        void Close();
        Envelope GetExtents();
        Collection<Geometry> GetGeometriesInView(Envelope bbox);
        Collection<uint> GetObjectIDsInView(Envelope bbox);
        Geometry GetGeometryByID(uint oid);
        FeatureDataRow GetFeature(uint rowId);
        int GetFeatureCount();
        void ExecuteIntersectionQuery(Envelope box, FeatureDataSet ds);
        void ExecuteIntersectionQuery(Geometry geom, FeatureDataSet ds);
    }

    /// <summary>
    /// Base of the providers that the program writes itself; a query by geometry goes to
    /// <see cref="OnExecuteIntersectionQuery"/>.
    /// </summary>
    public abstract class PreparedGeometryProvider : IProvider
    {
        public virtual string ConnectionID
        {
            get { return string.Empty; }
        }

        public virtual bool IsOpen { get; protected set; }

        public int SRID { get; set; }

        public virtual void Open()
        {
            IsOpen = true;
        }

        public virtual void Close()
        {
            IsOpen = false;
        }

        public abstract Envelope GetExtents();

        public abstract Collection<Geometry> GetGeometriesInView(Envelope bbox);

        public abstract Collection<uint> GetObjectIDsInView(Envelope bbox);

        public abstract Geometry GetGeometryByID(uint oid);

        public abstract FeatureDataRow GetFeature(uint rowId);

        public abstract int GetFeatureCount();

        public abstract void ExecuteIntersectionQuery(Envelope box, FeatureDataSet ds);

        public void ExecuteIntersectionQuery(Geometry geom, FeatureDataSet ds)
        {
            OnExecuteIntersectionQuery(geom, ds);
        }

        protected abstract void OnExecuteIntersectionQuery(Geometry geom, FeatureDataSet ds);

        public virtual void Dispose()
        {
            Close();
        }
    }

    /// <summary>
    /// Serves the geometries it holds, without attributes.
    /// </summary>
    public class GeometryProvider : PreparedGeometryProvider
    {
        private readonly List<Geometry> _listGeometries = new List<Geometry>();

        public GeometryProvider(Geometry geometry)
        {
            if (geometry != null)
            {
                _listGeometries.Add(geometry);
            }
        }

        public override Envelope GetExtents()
        {
            var env = new Envelope();
            foreach (var geom in _listGeometries)
            {
                env.ExpandToInclude(geom.EnvelopeInternal);
            }
            return env;
        }

        public override Collection<Geometry> GetGeometriesInView(Envelope bbox)
        {
            var result = new Collection<Geometry>();
            foreach (var geom in _listGeometries)
            {
                if (bbox.Intersects(geom.EnvelopeInternal))
                {
                    result.Add(geom);
                }
            }
            return result;
        }

        public override Collection<uint> GetObjectIDsInView(Envelope bbox)
        {
            var result = new Collection<uint>();
            for (int i = 0; i < _listGeometries.Count; i++)
            {
                if (bbox.Intersects(_listGeometries[i].EnvelopeInternal))
                {
                    result.Add((uint)i);
                }
            }
            return result;
        }

        public override Geometry GetGeometryByID(uint oid)
        {
            return oid < _listGeometries.Count ? _listGeometries[(int)oid] : null;
        }

        public override FeatureDataRow GetFeature(uint rowId)
        {
            if (rowId >= _listGeometries.Count)
            {
                return null;
            }
            var table = new FeatureDataTable();
            var row = table.NewRow();
            row.Geometry = _listGeometries[(int)rowId];
            table.Rows.Add(row);
            return row;
        }

        public override int GetFeatureCount()
        {
            return _listGeometries.Count;
        }

        public override void ExecuteIntersectionQuery(Envelope box, FeatureDataSet ds)
        {
            AddRows(ds, geom => box.Intersects(geom.EnvelopeInternal));
        }

        protected override void OnExecuteIntersectionQuery(Geometry geom, FeatureDataSet ds)
        {
            AddRows(ds, g => geom.Intersects(g));
        }

        private void AddRows(FeatureDataSet ds, Func<Geometry, bool> predicate)
        {
            var table = new FeatureDataTable();
            foreach (var geom in _listGeometries)
            {
                if (predicate(geom))
                {
                    var row = table.NewRow();
                    row.Geometry = geom;
                    table.Rows.Add(row);
                }
            }
            ds.Tables.Add(table);
        }
    }
}
