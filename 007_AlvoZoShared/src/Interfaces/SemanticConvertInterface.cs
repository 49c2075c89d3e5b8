/*
 * Declares two callback delegate types and a basic IObjectGroup implementation that keeps a
 * group's id, type, surfaces and attribute values in fields and hands them back through getters
 * and one out-parameter method. The public constructor sets only id and type. The other fields
 * stay null until a derived class or, for the public m_Surfaces, any caller assigns them.
 */
using Shared.Geo.Interfaces;
using AlvoZo.Shared.Classes;
using AlvoZo.Shared.Interfaces;
using System.Collections.Generic;
using Shared.Core.Interfaces;
using AlvoZo.Shared.DataSources;
using System.IO.Compression;
using AlvoZo.Shared;

namespace AlvoZo.Shared.Interfaces
{
    public class Delegates
    {
        public delegate void SimpleVoid();
        public delegate void VoidString(string param);
    }

    /// <summary>
    /// Represents an instace of normalized given building geometry
    /// </summary>
    public class ObjectGroupImpl : IObjectGroup
    {
        public List<global::Shared.Geo.Interfaces.ISurface> m_Surfaces;
        protected string m_ID;
        protected string m_Type;
        protected decimal[] m_min_max__X_Y_Z;
        protected global::Shared.Geo.Interfaces.IVertex m_RefPoint;
        protected object m_link;
        protected object[] m_Attributes;

        /// <summary>
        /// Protected, so only derived classes can create a group without an id and type.
        /// </summary>
        protected ObjectGroupImpl()
        {
        }

        public ObjectGroupImpl(string id, string type)
        {
            m_ID = id;
            m_Type = type;
        }

        public string GetID()
        {
            return m_ID;
        }

        public string GetGroupType()
        {
            return m_Type;
        }

        public List<global::Shared.Geo.Interfaces.ISurface> Surfaces
        {
            get { return m_Surfaces; }
        }

        /// <summary>
        /// Hands out the stored references, not copies, so changing a returned array alters this
        /// group's data.
        /// </summary>
        public virtual void GetAttributes(out decimal[] min_max__X_Y_Z, out global::Shared.Geo.Interfaces.IVertex refPoint, out object link, out object[] semanticAttributes)
        {
            min_max__X_Y_Z = m_min_max__X_Y_Z;
            refPoint = m_RefPoint;
            link = m_link;
            semanticAttributes = m_Attributes;
        }
    }
}
