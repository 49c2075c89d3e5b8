/*
 * Supplies a bindable list whose columns are not fixed properties but are created at run time from
 * the values put into its rows. Each DynamicColumnsRow keeps its values in a name-to-value
 * dictionary and, through its parent, registers a column the first time a name is added; the
 * datasource keeps those columns both by name and in insertion order. Binding controls ask
 * ITypedList.GetItemProperties for the columns and read each cell through a
 * DynamicColumnDescriptor, which looks the name up in the row. Columns are read-only and can only
 * be added, never removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace AlvoZo.Utils {
    /// <summary>
    /// Dynamische Datenquelle für das ListsourceControl mit Spalten, die zur Laufzeit hinzugefügt werden.
    /// </summary>
    public class DynamicColumnsDatasource : BindingList<DynamicColumnsDatasource.DynamicColumnsRow>, ITypedList {
        /// <summary>
        /// Name lookup used to register each column once; _list holds the same descriptors in the
        /// order they were added, which is the column order bound controls see.
        /// </summary>
        protected readonly Dictionary<string, PropertyDescriptor> _columns;
        protected readonly List<PropertyDescriptor> _list;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AddColumn(string columnName, Type valueType) {
            var columnDescriptor = new DynamicColumnDescriptor(columnName, valueType);
            _list.Add(columnDescriptor);
            _columns[columnName] = columnDescriptor;
        }

        /// <summary>
        /// Datenquelle für die dynamischen Zeilen.
        /// </summary>
        public class DynamicColumnsRow {
            internal readonly DynamicColumnsDatasource _parent;
            private readonly Dictionary<string, Object> _dicRowValues;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DynamicColumnsRow(DynamicColumnsDatasource parent) {
                _dicRowValues = new Dictionary<string, object>();
                _parent = parent;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void AddValue(string columnName, Object value, Type valueType) {
                _dicRowValues[columnName] = value;

                if (!_parent._columns.ContainsKey(columnName)) {
                    _parent.AddColumn(columnName, valueType);
                }
            }

            public Object this[string key] {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    // Throws KeyNotFoundException if this row has no value for the key;
                    // TryGetValue does not.
                    return _dicRowValues[key];
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool TryGetValue(string columnName, out Object value) {
                return _dicRowValues.TryGetValue(columnName, out value);
            }
        }

        /// <summary>
        /// Klasse zum Beschreiben der dynamischen Spalten.
        /// </summary>
        protected class DynamicColumnDescriptor : PropertyDescriptor {
            protected readonly Type _ValueType;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DynamicColumnDescriptor(string columnName, Type valueType) : base(columnName, null) {
                _ValueType = valueType;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override object GetValue(object component) {
                // A row lacking this column yields null, so rows with different sets of values can
                // share one grid. A component that is not a DynamicColumnsRow makes the cast
                // throw.
                object value;
                var row = (DynamicColumnsRow) component;
                row.TryGetValue(this.Name, out value);
                return value;
            }

            public override Type ComponentType { [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return typeof(DynamicColumnsRow);
                } }
            public override Type PropertyType { [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _ValueType;
                } }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override bool CanResetValue(object component) {
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void ResetValue(object component) {
            }

            public override bool IsReadOnly { [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return true;
                } }

            /// <summary>
            /// Edits are discarded, matching IsReadOnly.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void SetValue(object component, object value) {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override bool ShouldSerializeValue(object component) {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        string ITypedList.GetListName(PropertyDescriptor[] listAccessors) {
            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors) {
            // Builds a new collection on every call, so columns added after an earlier call only
            // appear when the control asks again.
            return new PropertyDescriptorCollection(_list.ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DynamicColumnsDatasource() {
            _columns = new Dictionary<string, PropertyDescriptor>();
            _list = new List<PropertyDescriptor>();
        }
    }
}
