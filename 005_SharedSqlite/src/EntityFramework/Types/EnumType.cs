/*
 * Stores an enum as its member name in a TEXT column and parses the name back into the enum type
 * given to the constructor.
 */
using System;
using System.Data;

namespace Shared.Sqlite.EntityFramework.Types
{
    public class EnumType : DataType
    {
        private readonly Type m_enumType;

        public EnumType(Type enumType) : base(DbType.TEXT)
        {
            m_enumType = enumType;
        }

        protected override string ToSqlInternal(IDbCommand cmd, object value)
        {
            // Enum.GetName returns null for a value with no named member, which AddParameter then
            // binds as NULL.
            string strValue = Enum.GetName(m_enumType, value);
            
            return AddParameter(cmd, strValue).ParameterName;
        }

        protected override object FromSqlInternal(IDataReader reader, int ordinal)
        {
            string strValue = reader.GetString(ordinal);

            return Enum.Parse(m_enumType, strValue);
        }
    }
}
