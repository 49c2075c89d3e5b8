// Stands in for DevExpress.Xpo (session, persistent objects, grid data sources): a plain
// stand-in. Objects of a class info are read from, and written to, the class's table over the
// session's ADO.NET connection; values go in as parameters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    #region Session

    /// <summary>A unit of access to the database: its connection, dictionary and loaded objects.</summary>
    public class Session : Component
    {
        private readonly Dictionary<Tuple<XPClassInfo, object>, XPLiteObject> _identityMap = new Dictionary<Tuple<XPClassInfo, object>, XPLiteObject>();

        public Session() : this(new ReflectionDictionary()) { }

        public Session(XPDictionary dictionary)
        {
            Dictionary = dictionary;
        }

        public XPDictionary Dictionary { get; private set; }
        public DbConnection Connection { get; set; }

        /// <summary>Forgets the loaded objects, so the next read makes fresh ones.</summary>
        public void DropIdentityMap() => _identityMap.Clear();

        /// <summary>Reads the objects of a class, those matching the criteria (a WHERE text) only.</summary>
        internal List<XPLiteObject> LoadObjects(XPClassInfo ci, string strCriteria)
        {
            var list = new List<XPLiteObject>();
            XPMemberInfo[] members = ci.Members.ToArray();
            if (members.Length == 0 || Connection == null) return list;

            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = "SELECT " + string.Join(", ", members.Select(m => SQLiteConnectionProvider.Quote(m.MappingField)))
                                  + " FROM " + SQLiteConnectionProvider.Quote(ci.TableName)
                                  + (string.IsNullOrWhiteSpace(strCriteria) ? "" : " WHERE " + strCriteria);
                using (DbDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        var values = new object[members.Length];
                        for (int i = 0; i < members.Length; i++) values[i] = ToMemberValue(r.IsDBNull(i) ? null : r.GetValue(i), members[i].MemberType);
                        XPMemberInfo key = ci.KeyProperty;
                        object oKey = key == null ? null : values[Array.IndexOf(members, key)];
                        XPLiteObject obj;
                        var id = Tuple.Create(ci, oKey);
                        if (oKey == null || !_identityMap.TryGetValue(id, out obj))
                        {
                            obj = ci.CreateObject(this);
                            for (int i = 0; i < members.Length; i++) obj.SetLoadedValue(members[i].Name, values[i]);
                            obj.IsLoaded = true;
                            if (oKey != null) _identityMap[id] = obj;
                        }
                        list.Add(obj);
                    }
                }
            }
            return list;
        }

        /// <summary>Reads the stored values of one object again.</summary>
        internal void Reload(XPLiteObject obj)
        {
            XPClassInfo ci = obj.ClassInfo;
            XPMemberInfo key = ci.KeyProperty;
            if (key == null || Connection == null) return;
            XPMemberInfo[] members = ci.Members.ToArray();
            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = "SELECT " + string.Join(", ", members.Select(m => SQLiteConnectionProvider.Quote(m.MappingField)))
                                  + " FROM " + SQLiteConnectionProvider.Quote(ci.TableName)
                                  + " WHERE " + SQLiteConnectionProvider.Quote(key.MappingField) + " = @key";
                AddParameter(cmd, "@key", obj.GetMemberValue(key.Name));
                using (DbDataReader r = cmd.ExecuteReader())
                {
                    if (!r.Read()) return;
                    for (int i = 0; i < members.Length; i++) obj.SetLoadedValue(members[i].Name, ToMemberValue(r.IsDBNull(i) ? null : r.GetValue(i), members[i].MemberType));
                }
            }
        }

        /// <summary>Writes an object: an UPDATE by key when it was read, else an INSERT.</summary>
        internal void Save(XPLiteObject obj)
        {
            XPClassInfo ci = obj.ClassInfo;
            XPMemberInfo key = ci.KeyProperty;
            using (DbCommand cmd = Connection.CreateCommand())
            {
                List<XPMemberInfo> members;
                if (obj.IsLoaded && key != null)
                {
                    members = ci.Members.Where(m => !m.IsKey && obj.IsChanged(m.Name)).ToList();
                    if (members.Count == 0) return;
                    cmd.CommandText = "UPDATE " + SQLiteConnectionProvider.Quote(ci.TableName) + " SET "
                                      + string.Join(", ", members.Select((m, i) => SQLiteConnectionProvider.Quote(m.MappingField) + " = @p" + i))
                                      + " WHERE " + SQLiteConnectionProvider.Quote(key.MappingField) + " = @key";
                    AddParameter(cmd, "@key", obj.GetMemberValue(key.Name));
                }
                else
                {
                    members = ci.Members.Where(m => !(m.IsKey && m.IsAutoGenerate)).ToList();
                    cmd.CommandText = "INSERT INTO " + SQLiteConnectionProvider.Quote(ci.TableName) + " ("
                                      + string.Join(", ", members.Select(m => SQLiteConnectionProvider.Quote(m.MappingField)))
                                      + ") VALUES (" + string.Join(", ", members.Select((m, i) => "@p" + i)) + ")";
                }
                for (int i = 0; i < members.Count; i++) AddParameter(cmd, "@p" + i, obj.GetMemberValue(members[i].Name));
                cmd.ExecuteNonQuery();
            }
            if (!obj.IsLoaded && key != null && key.IsAutoGenerate)
            {
                using (DbCommand cmd = Connection.CreateCommand())
                {
                    cmd.CommandText = "SELECT last_insert_rowid()";
                    obj.SetLoadedValue(key.Name, ToMemberValue(cmd.ExecuteScalar(), key.MemberType));
                }
            }
            obj.IsLoaded = true;
            obj.AcceptChanges();
        }

        /// <summary>Deletes an object's row by key.</summary>
        internal void Delete(XPLiteObject obj)
        {
            XPMemberInfo key = obj.ClassInfo.KeyProperty;
            if (key == null || !obj.IsLoaded) return;
            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = "DELETE FROM " + SQLiteConnectionProvider.Quote(obj.ClassInfo.TableName) + " WHERE " + SQLiteConnectionProvider.Quote(key.MappingField) + " = @key";
                AddParameter(cmd, "@key", obj.GetMemberValue(key.Name));
                cmd.ExecuteNonQuery();
            }
            _identityMap.Remove(Tuple.Create(obj.ClassInfo, obj.GetMemberValue(key.Name)));
        }

        private static void AddParameter(DbCommand cmd, string strName, object value)
        {
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = strName;
            p.Value = value ?? DBNull.Value;
            cmd.Parameters.Add(p);
        }

        /// <summary>A stored value as the member's type, where it converts.</summary>
        internal static object ToMemberValue(object value, Type type)
        {
            if (value == null || type == null || type == typeof(object) || type.IsInstanceOfType(value)) return value;
            try
            {
                if (type == typeof(Guid)) return value is byte[] b ? new Guid(b) : Guid.Parse(value.ToString());
                if (type == typeof(DateTime) && value is string s) return DateTime.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
                if (type == typeof(TimeSpan)) return TimeSpan.Parse(value.ToString());
                if (type == typeof(string)) return value is byte[] ? value : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return value;
            }
        }
    }

    public class ResolveSessionEventArgs : EventArgs
    {
        public Session Session { get; set; }
    }

    public delegate void ResolveSessionEventHandler(object sender, ResolveSessionEventArgs e);

    #endregion

    #region Persistent objects

    /// <summary>
    /// A persistent object without optimistic locking: its member values by name, read from and
    /// saved to its class's table. Its members show as properties to data binding.
    /// </summary>
    [NonPersistent]
    public abstract class XPLiteObject : ICustomTypeDescriptor
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private readonly HashSet<string> _changed = new HashSet<string>();

        protected XPLiteObject(Session session)
        {
            Session = session;
            ClassInfo = session.Dictionary.GetClassInfo(GetType());
        }

        protected XPLiteObject(Session session, XPClassInfo classInfo)
        {
            Session = session;
            ClassInfo = classInfo;
        }

        public Session Session { get; private set; }
        public XPClassInfo ClassInfo { get; private set; }
        internal bool IsLoaded { get; set; }

        internal void SetClassInfo(XPClassInfo ci) => ClassInfo = ci;

        public object GetMemberValue(string propertyName)
        {
            object value;
            return _values.TryGetValue(propertyName, out value) ? value : null;
        }

        public void SetMemberValue(string propertyName, object newValue)
        {
            XPMemberInfo mi = ClassInfo.FindMember(propertyName);
            _values[propertyName] = mi == null ? newValue : Session.ToMemberValue(newValue, mi.MemberType);
            _changed.Add(propertyName);
        }

        internal void SetLoadedValue(string propertyName, object value)
        {
            _values[propertyName] = value;
            _changed.Remove(propertyName);
        }

        internal bool IsChanged(string propertyName) => _changed.Contains(propertyName);
        internal void AcceptChanges() => _changed.Clear();

        /// <summary>Writes the object to its table.</summary>
        public void Save() => Session.Save(this);

        /// <summary>Reads the object's stored values again.</summary>
        public void Reload()
        {
            Session.Reload(this);
            _changed.Clear();
        }

        public void Delete() => Session.Delete(this);

        #region ICustomTypeDescriptor

        AttributeCollection ICustomTypeDescriptor.GetAttributes() => TypeDescriptor.GetAttributes(this, true);
        string ICustomTypeDescriptor.GetClassName() => ClassInfo.ClassName;
        string ICustomTypeDescriptor.GetComponentName() => null;
        TypeConverter ICustomTypeDescriptor.GetConverter() => null;
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() => null;
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() => null;
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType) => null;
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents() => EventDescriptorCollection.Empty;
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) => EventDescriptorCollection.Empty;
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() => MemberDescriptor.For(ClassInfo);
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) => MemberDescriptor.For(ClassInfo);
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) => this;

        #endregion
    }

    /// <summary>A member of a class info seen as a property.</summary>
    internal class MemberDescriptor : PropertyDescriptor
    {
        private readonly XPMemberInfo _member;

        private MemberDescriptor(XPMemberInfo member) : base(member.Name, null)
        {
            _member = member;
        }

        public static PropertyDescriptorCollection For(XPClassInfo ci) =>
            new PropertyDescriptorCollection(ci.Members.Select(m => (PropertyDescriptor)new MemberDescriptor(m)).ToArray());

        public override Type ComponentType => typeof(XPLiteObject);
        public override bool IsReadOnly => _member.IsReadOnly;
        public override Type PropertyType => _member.MemberType;
        public override bool CanResetValue(object component) => false;
        public override object GetValue(object component) => ((XPLiteObject)component).GetMemberValue(_member.Name);
        public override void ResetValue(object component) { }
        public override void SetValue(object component, object value) => ((XPLiteObject)component).SetMemberValue(_member.Name, value);
        public override bool ShouldSerializeValue(object component) => false;
    }

    #endregion

    #region Data sources

    /// <summary>
    /// A grid data source of the objects of one class: the rows of its table (or view) matching
    /// FixedFilterString, read when first asked for and again on Reload.
    /// </summary>
    public class XPServerCollectionSource : Component, IListSource
    {
        private BindingList<XPLiteObject> _list;
        private string _strFilter;

        public XPServerCollectionSource(Session session, XPClassInfo objectClassInfo)
        {
            Session = session;
            ObjectClassInfo = objectClassInfo;
        }

        public XPServerCollectionSource(Session session, Type objectType) : this(session, session.Dictionary.GetClassInfo(objectType)) { }

        public Session Session { get; private set; }
        public XPClassInfo ObjectClassInfo { get; private set; }
        public Type ObjectType => ObjectClassInfo.ClassType;
        /// <summary>
        /// AllowEdit, AllowNew and AllowRemove are never read in this stub. The list built in
        /// Reload always allows edit and remove and never allows new. In XPO, these properties
        /// decide what a bound grid may do.
        /// </summary>
        public bool AllowEdit { get; set; }
        public bool AllowNew { get; set; }
        public bool AllowRemove { get; set; }

        /// <summary>A filter always applied, as a WHERE condition on the table.</summary>
        public string FixedFilterString
        {
            get { return _strFilter; }
            set
            {
                // In this stub, FixedFilterString goes into the SELECT as raw SQL WHERE text,
                // while XPO parses it as its own criteria language. Reload also reads every
                // matching row at once, where XPO's server mode fetches rows from the server as
                // the grid needs them.
                _strFilter = value;
                if (_list != null) Reload();
            }
        }

        bool IListSource.ContainsListCollection => false;

        IList IListSource.GetList()
        {
            if (_list == null) Reload();
            return _list;
        }

        /// <summary>Reads the rows again and tells the bound grid.</summary>
        public void Reload()
        {
            List<XPLiteObject> rows = Session.LoadObjects(ObjectClassInfo, _strFilter);
            if (_list == null)
            {
                _list = new BindingList<XPLiteObject>(rows) { AllowEdit = true, AllowNew = false, AllowRemove = true };
                return;
            }
            _list.RaiseListChangedEvents = false;
            _list.Clear();
            foreach (XPLiteObject o in rows) _list.Add(o);
            _list.RaiseListChangedEvents = true;
            _list.ResetBindings();
        }
    }

    /// <summary>
    /// A grid data source of the objects of one class that gets its session through
    /// ResolveSession when it first reads, and hands it back through DismissSession when disposed.
    /// </summary>
    public class XPInstantFeedbackSource : Component, IListSource
    {
        private BindingList<XPLiteObject> _list;
        private Session _session;

        public XPInstantFeedbackSource(XPClassInfo objectClassInfo)
        {
            ObjectClassInfo = objectClassInfo;
        }

        public event EventHandler<ResolveSessionEventArgs> ResolveSession;
        public event EventHandler<ResolveSessionEventArgs> DismissSession;

        public XPClassInfo ObjectClassInfo { get; private set; }
        public string FixedFilterString { get; set; }

        bool IListSource.ContainsListCollection => false;

        IList IListSource.GetList()
        {
            if (_list == null) Load();
            return _list;
        }

        /// <summary>Reads the rows again.</summary>
        public void Refresh() => Load();

        private void Load()
        {
            // In this stub, rows are read at once on the calling thread, and ResolveSession is
            // raised there too. XPO's instant feedback source loads in the background and fills
            // the grid as rows arrive.
            if (_session == null)
            {
                var e = new ResolveSessionEventArgs();
                ResolveSession?.Invoke(this, e);
                _session = e.Session;
            }
            // As in XPServerCollectionSource, FixedFilterString is used here as raw SQL WHERE
            // text, not as XPO criteria.
            List<XPLiteObject> rows = _session == null ? new List<XPLiteObject>() : _session.LoadObjects(ObjectClassInfo, FixedFilterString);
            if (_list == null) { _list = new BindingList<XPLiteObject>(rows); return; }
            _list.RaiseListChangedEvents = false;
            _list.Clear();
            foreach (XPLiteObject o in rows) _list.Add(o);
            _list.RaiseListChangedEvents = true;
            _list.ResetBindings();
        }

        private void Dismiss()
        {
            if (_session == null) return;
            var e = new ResolveSessionEventArgs { Session = _session };
            _session = null;
            DismissSession?.Invoke(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Dismiss();
            base.Dispose(disposing);
        }
    }

    #endregion
}
