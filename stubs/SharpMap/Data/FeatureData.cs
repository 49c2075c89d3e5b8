// Stand-in for SharpMap.Data's FeatureDataSet, FeatureDataTable and FeatureDataRow: typed
// DataSet/DataTable/DataRow whose rows carry a geometry beside their attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using NetTopologySuite.Geometries;

namespace SharpMap.Data
{
    /// <summary>
    /// A set of feature tables, as a query of the layers fills it.
    /// </summary>
    public class FeatureDataSet : DataSet
    {
        private readonly FeatureTableCollection _tables;

        public FeatureDataSet()
        {
            _tables = new FeatureTableCollection(base.Tables);
        }

        public new FeatureTableCollection Tables
        {
            get { return _tables; }
        }
    }

    /// <summary>
    /// The feature tables of a <see cref="FeatureDataSet"/>.
    /// </summary>
    public class FeatureTableCollection : IEnumerable<FeatureDataTable>
    {
        private readonly DataTableCollection _tables;

        internal FeatureTableCollection(DataTableCollection tables)
        {
            _tables = tables;
        }

        public int Count
        {
            get { return _tables.Count; }
        }

        public FeatureDataTable this[int index]
        {
            get { return (FeatureDataTable)_tables[index]; }
        }

        public void Add(FeatureDataTable table)
        {
            // a table belongs to one set; tables of the same name get a number
            if (_tables.Contains(table.TableName))
            {
                table.TableName = table.TableName + _tables.Count;
            }
            _tables.Add(table);
        }

        public IEnumerator<FeatureDataTable> GetEnumerator()
        {
            foreach (DataTable table in _tables)
            {
                yield return (FeatureDataTable)table;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// A table of features; its rows are <see cref="FeatureDataRow"/>s.
    /// </summary>
    public class FeatureDataTable : DataTable, IEnumerable<FeatureDataRow>
    {
        public FeatureDataTable()
        {
        }

        public FeatureDataRow this[int index]
        {
            get { return (FeatureDataRow)Rows[index]; }
        }

        public int Count
        {
            get { return Rows.Count; }
        }

        public new FeatureDataRow NewRow()
        {
            return (FeatureDataRow)base.NewRow();
        }

        protected override Type GetRowType()
        {
            return typeof(FeatureDataRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new FeatureDataRow(builder);
        }

        protected override DataTable CreateInstance()
        {
            return new FeatureDataTable();
        }

        public IEnumerator<FeatureDataRow> GetEnumerator()
        {
            foreach (DataRow row in Rows)
            {
                yield return (FeatureDataRow)row;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// A feature: a row of attributes with its geometry.
    /// </summary>
    public class FeatureDataRow : DataRow
    {
        protected internal FeatureDataRow(DataRowBuilder builder)
            : base(builder)
        {
        }

        public Geometry Geometry { get; set; }

        public new FeatureDataTable Table
        {
            get { return (FeatureDataTable)base.Table; }
        }
    }
}
