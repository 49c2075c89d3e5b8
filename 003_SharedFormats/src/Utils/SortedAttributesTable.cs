using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Features;

namespace Shared.Formats.Utils
{
	/// <summary>
	/// The attributes of a feature, kept sorted by name, so every feature written from such a
	/// table lists its columns in the same order. A table made from another one starts as its copy.
	/// </summary>
	public class SortedAttributesTable : IAttributesTable
	{
		private readonly SortedDictionary<string, object> _dicAttributes = new SortedDictionary<string, object>(StringComparer.Ordinal);

		public SortedAttributesTable()
		{
		}

		public SortedAttributesTable(IAttributesTable table)
		{
			foreach (string strName in table.GetNames())
				_dicAttributes.Add(strName, table[strName]);
		}

		public int Count
		{
			get { return _dicAttributes.Count; }
		}

		public object this[string attributeName]
		{
			get { return _dicAttributes[attributeName]; }
			set { _dicAttributes[attributeName] = value; }
		}

		/// <summary>
		/// Adds an attribute; a name that is already there throws.
		/// </summary>
		public void Add(string attributeName, object value)
		{
			_dicAttributes.Add(attributeName, value);
		}

		public void DeleteAttribute(string attributeName)
		{
			_dicAttributes.Remove(attributeName);
		}

		public bool Exists(string attributeName)
		{
			return _dicAttributes.ContainsKey(attributeName);
		}

		public string[] GetNames()
		{
			return _dicAttributes.Keys.ToArray();
		}

		public object GetOptionalValue(string attributeName)
		{
			_dicAttributes.TryGetValue(attributeName, out object value);
			return value;
		}

		public Type GetType(string attributeName)
		{
			object value = _dicAttributes[attributeName];
			return value == null ? typeof(object) : value.GetType();
		}

		public object[] GetValues()
		{
			return _dicAttributes.Values.ToArray();
		}
	}
}
