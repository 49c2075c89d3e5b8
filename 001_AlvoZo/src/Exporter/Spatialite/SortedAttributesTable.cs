using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Features;

namespace AlvoZo.Exporter.Spatialite
{
    /// <summary>
    /// An attribute table whose names come in a fixed order: the order of a schema table where one
    /// is given (names it lacks follow), else by name. A missing name reads as null, so rows
    /// lacking a value still fill every column of the schema.
    /// </summary>
    public class SortedAttributesTable : IAttributesTable
    {
        #region Fields

        private readonly SortedDictionary<string, object> _dicValues = new SortedDictionary<string, object>(StringComparer.Ordinal);
        private readonly IAttributesTable _schema;

        #endregion

        #region Construction

        public SortedAttributesTable()
        {
        }

        public SortedAttributesTable(IAttributesTable schema)
        {
            _schema = schema;
        }

        #endregion

        #region IAttributesTable

        public object this[string attributeName]
        {
            get => _dicValues.TryGetValue(attributeName, out object value) ? value : null;
            set => _dicValues[attributeName] = value;
        }

        public int Count => _dicValues.Count;

        public void Add(string attributeName, object value)
        {
            _dicValues.Add(attributeName, value);
        }

        public void DeleteAttribute(string attributeName)
        {
            _dicValues.Remove(attributeName);
        }

        public bool Exists(string attributeName) => _dicValues.ContainsKey(attributeName);

        public string[] GetNames()
        {
            if (_schema == null) return _dicValues.Keys.ToArray();
            var listNames = _schema.GetNames().Where(_dicValues.ContainsKey).ToList();
            listNames.AddRange(_dicValues.Keys.Where(k => !listNames.Contains(k)));
            return listNames.ToArray();
        }

        public Type GetType(string attributeName) => this[attributeName]?.GetType() ?? typeof(object);

        public object[] GetValues() => GetNames().Select(n => _dicValues[n]).ToArray();

        public object GetOptionalValue(string attributeName) => this[attributeName];

        #endregion
    }
}
