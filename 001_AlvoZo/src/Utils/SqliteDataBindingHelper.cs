/*
 * Builds DevExpress XPO data sources over SQLite tables or views whose schema is only known at run
 * time. For each table it reads the storage schema, creates a class derived from
 * BasePersistentClass in a fresh ReflectionDictionary, and maps columns to members. It then binds
 * a Session on the given connection to either a server-mode source (synchronous) or an
 * instant-feedback source (asynchronous). The query variants first create a view from the SQL and
 * then build a table source over it. Each Session is kept in a dictionary keyed by its source and
 * is disposed when the source is disposed or XPO dismisses the session. Any failure yields null,
 * breaking into an attached debugger.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;

using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

using Shared.Core;
using Shared.Sqlite.Utils;

namespace AlvoZo.Utils
{
    public static class SqliteDataBindingHelper
    {
        #region Fields

        /// <summary>
        /// Sessions of instant-feedback sources, handed out by OnResolveSession and disposed in
        /// OnDismissSession; every access is under a lock on this dictionary.
        /// </summary>
        private static readonly Dictionary<XPInstantFeedbackSource, Session> AsyncSessionsBySources = new Dictionary<XPInstantFeedbackSource, Session>();
        /// <summary>
        /// Sessions of server-mode sources; each is removed and disposed when its source raises
        /// Disposed.
        /// </summary>
        private static readonly Dictionary<XPServerCollectionSource, Session> SessionsBySources = new Dictionary<XPServerCollectionSource, Session>();

        #endregion

        #region Methods

        private static Boolean IsAutoGenerationSupported(DBColumnType type)
        {
            return type == DBColumnType.Guid ||
                   type == DBColumnType.Int16 ||
                   type == DBColumnType.Int32;
        }

        /// <summary>
        /// Wraps strQuery in a view named after the table plus "_QUERY" ("roads" gives
        /// "roads_QUERY") and returns a server-mode source over that view.
        /// </summary>
        public static XPServerCollectionSource CreateServerModeQuerySource(DbConnection conn, String strTable, String strQuery)
        {
            XPServerCollectionSource cs = null;

            try
            {
                String strT = strTable + "_QUERY";

                using (DbCommand comm = conn.CreateCommand())
                {
                    // Because of IF NOT EXISTS, a view of that name that already exists is reused
                    // as it stands, even when strQuery differs.
                    comm.CommandText = "CREATE VIEW IF NOT EXISTS " + strT + " AS " + strQuery;
                    comm.ExecuteNonQuery();
                }

                cs = CreateServerModeTableSource(conn, strT);
            }
            catch (Exception)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return cs;
        }

        /// <summary>
        /// Returns an editable server-mode source with one member per column, leaving out the
        /// geometry column, binary columns when bFilterBinary is set, and names in
        /// listExcludeColumns.
        /// </summary>
        public static XPServerCollectionSource CreateServerModeTableSource(DbConnection conn, String strTable, Boolean bFilterBinary = false, List<String> listExcludeColumns = null)
        {
            XPServerCollectionSource cs = null;
            Dictionary<String, String> dictCols = new Dictionary<String, String>();

            // Filled outside the try, so a name listed twice makes Dictionary.Add throw to the
            // caller; matching against column names is case-sensitive.
            if (null != listExcludeColumns)
            {
                foreach (String strName in listExcludeColumns)
                {
                    dictCols.Add(strName, strName);
                }
            }

            try
            {
                String strGeometryCol;
                String strPrimaryKey;
                String strGeometryType;

                // Of the geometry info, only strGeometryCol is used below, to keep the geometry
                // column out of the members.
                Boolean bGeometry = SqliteHelper.GetGeometryInfo(conn, strTable, out strGeometryCol, out strGeometryType, out strPrimaryKey);

                SQLiteConnectionProvider scp = new SQLiteConnectionProvider(conn, AutoCreateOption.SchemaAndData);
                DBTable[] dbt = scp.GetStorageTables(strTable);

                // An unknown table, or one without columns, returns null without an error.
                if (dbt != null && dbt.Length > 0 && !dbt[0].Columns.IsEmpty())
                {
                    DBTable t = dbt[0];
                    // A table without a declared key is keyed by SQLite's rowid, the member the vector
                    // tool reads a feature's id from when its layer names no id attribute.
                    if (!t.Columns.Exists(c => c.IsKey)) t.Columns.Insert(0, new DBColumn("rowid", true, "INTEGER", 0, DBColumnType.Int32));

                    XPDictionary xpDictionary = new ReflectionDictionary();
                    // Dots in the table name become underscores in the class name ("main.roads"
                    // gives class "main_roads"), while the persistent attribute keeps the real
                    // name for SQL.
                    XPClassInfo ci = xpDictionary.CreateClass(xpDictionary.GetClassInfo(typeof(BasePersistentClass)), t.Name.Replace('.', '_'));
                    ci.AddAttribute(new PersistentAttribute(t.Name));

                    DBColumnType ct = t.Columns[0].ColumnType;
                    // The member for column 0 becomes the key: the rowid inserted above, or
                    // otherwise whichever column comes first. It is marked read-only so bound
                    // editors do not change it.
                    XPMemberInfo ix = ci.CreateMember(t.Columns[0].Name, DBColumn.GetType(ct), new KeyAttribute(IsAutoGenerationSupported(ct)));
                    ix.AddAttribute(new System.ComponentModel.ReadOnlyAttribute(true));

                    foreach (DBColumn col in t.Columns)
                    {
                        // SQLite names are caseless: ogr2ogr's "GEOMETRY" is "geometry" in geometry_columns.
                        if (!col.IsKey && !string.Equals(col.Name, strGeometryCol, StringComparison.OrdinalIgnoreCase))
                        {
                            Boolean bSkip = false;
                            Type type = null;

                            // Columns of unknown SQLite type are exposed as strings; byte arrays
                            // keep their type unless bFilterBinary drops them.
                            switch (col.ColumnType)
                            {
                                case DBColumnType.Unknown:
                                    type = typeof(String);
                                    break;
                                case DBColumnType.ByteArray:
                                    type = DBColumn.GetType(col.ColumnType);
                                    bSkip = bFilterBinary;
                                    break;
                                default:
                                    type = DBColumn.GetType(col.ColumnType);
                                    break;
                            }

                            bSkip = bSkip || dictCols.ContainsKey(col.Name);

                            if (!bSkip) ci.CreateMember(col.Name, type);
                        }
                    }

                    // The session reads and writes through the caller's connection rather than
                    // opening its own.
                    Session session = new Session(xpDictionary);
                    session.Connection = conn;
                    cs = new XPServerCollectionSource(session, ci);
                    // Disposed is hooked so that OnSourceDisposed can dispose this session; the
                    // lock matches the one taken there.
                    cs.Disposed += OnSourceDisposed;
                    cs.AllowEdit = true;
                    cs.AllowNew = true;
                    cs.AllowRemove = true;

                    lock (SessionsBySources)
                    {
                        SessionsBySources.Add(cs, session);
                    }
                }
            }
            catch (Exception)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return cs;
        }

        #endregion

        #region Asynchron

        /// <summary>
        /// Like CreateServerModeQuerySource, but the view name gets the 32 hex digits of a fresh
        /// GUID, so each call creates a new view that does not clash with an earlier one.
        /// </summary>
        public static XPInstantFeedbackSource CreateAsyncServerModeQuerySource(DbConnection conn, String strTable, String strQuery)
        {
            XPInstantFeedbackSource cs = null;

            try
            {
                String strT = strTable + "_ASYNC_" + Guid.NewGuid().ToString().Replace("-", "");

                using (DbCommand comm = conn.CreateCommand())
                {
                    comm.CommandText = "CREATE VIEW " + strT + " AS " + strQuery;
                    comm.ExecuteNonQuery();
                }

                cs = CreateAsyncServerModeTableSource(conn, strT);
            }
            catch (Exception)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return cs;
        }

        /// <summary>
        /// Instant-feedback counterpart with no exclusion list or binary filter; member names are
        /// sanitised, and the first column serves as the key, even for views.
        /// </summary>
        public static XPInstantFeedbackSource CreateAsyncServerModeTableSource(DbConnection conn, String strTable)
        {
            XPInstantFeedbackSource cs = null;

            try
            {
                String strGeometryCol, strGeometryType, strPrimaryKey;

                Boolean bGeometry = SqliteHelper.GetGeometryInfo(conn, strTable, out strGeometryCol, out strGeometryType, out strPrimaryKey);

                SQLiteConnectionProvider scp = new SQLiteConnectionProvider(conn, AutoCreateOption.SchemaAndData);
                DBTable[] dbt = scp.GetStorageTables(strTable);

                if (dbt != null && dbt.Length > 0)
                {
                    DBTable t = dbt[0];

                    // Unlike the synchronous variant, no rowid column is inserted, and an empty
                    // column list returns null.
                    if (t.Columns.IsEmpty())
                    {
                        if (Debugger.IsAttached) Debugger.Break();

                        return null;
                    }

                    XPDictionary xpDictionary = new ReflectionDictionary();
                    XPClassInfo ci = xpDictionary.CreateClass(xpDictionary.GetClassInfo(typeof(BasePersistentClass)), t.Name.Replace('.', '_'));
                    ci.AddAttribute(new PersistentAttribute(t.Name));

                    DBColumnType ct = t.Columns[0].ColumnType;
                    ci.CreateMember(t.Columns[0].Name, DBColumn.GetType(ct), new KeyAttribute(IsAutoGenerationSupported(ct)));

                    foreach (DBColumn col in t.Columns)
                    {
                        // The first column is the key member already, also where it is not flagged as
                        // key (a view's columns never are).
                        if (!col.IsKey && col != t.Columns[0])
                        {
                            // Here the geometry column is skipped only when geometry info was
                            // found and the names match case-sensitively.
                            if (bGeometry && col.Name == strGeometryCol) continue;

                            Type type = null;

                            if (col.ColumnType == DBColumnType.Unknown)
                            {
                                type = typeof(String);
                            }
                            else
                            {
                                type = DBColumn.GetType(col.ColumnType);
                            }

                            // Member names are sanitised, so they can differ from the column name;
                            // the persistent attribute maps them to it. The first key column keeps
                            // its raw name.
                            String strName = CoreTools.MakeValidFilenameWithoutUmlauts(col.Name);

                            ci.CreateMember(strName, type, new PersistentAttribute(col.Name));
                        }
                    }

                    Session session = new Session(xpDictionary);
                    session.Connection = conn;
                    // The source is given only the class info, and XPO obtains the session through
                    // ResolveSession, so the dictionary entry is added before the handlers are
                    // attached.
                    cs = new XPInstantFeedbackSource(ci);

                    lock (AsyncSessionsBySources)
                    {
                        AsyncSessionsBySources.Add(cs, session);
                    }

                    cs.ResolveSession += OnResolveSession;
                    cs.DismissSession += OnDismissSession;
                }
            }
            catch (Exception)
            {
                if (Debugger.IsAttached) Debugger.Break();
            }

            return cs;
        }

        /// <summary>
        /// Leaves e.Session unset for a source that is not in the dictionary.
        /// </summary>
        private static void OnResolveSession(Object sender, ResolveSessionEventArgs e)
        {
            lock (AsyncSessionsBySources)
            {
                XPInstantFeedbackSource s = (XPInstantFeedbackSource)sender;

                if (AsyncSessionsBySources.ContainsKey(s)) e.Session = AsyncSessionsBySources[s];
            }
        }

        /// <summary>
        /// Disposes and forgets the source's session, so a repeated dismiss does nothing.
        /// </summary>
        private static void OnDismissSession(Object sender, ResolveSessionEventArgs e)
        {
            lock (AsyncSessionsBySources)
            {
                XPInstantFeedbackSource s = (XPInstantFeedbackSource)sender;

                if (AsyncSessionsBySources.ContainsKey(s))
                {
                    AsyncSessionsBySources[s].Dispose();

                    AsyncSessionsBySources.Remove(s);
                }
            }
        }

        /// <summary>
        /// Same cleanup for server-mode sources, triggered by their Disposed event.
        /// </summary>
        private static void OnSourceDisposed(Object sender, EventArgs e)
        {
            lock (SessionsBySources)
            {
                XPServerCollectionSource s = (XPServerCollectionSource)sender;

                if (SessionsBySources.ContainsKey(s))
                {
                    SessionsBySources[s].Dispose();

                    SessionsBySources.Remove(s);
                }
            }
        }

        #endregion

        #region Inner Classes

        /// <summary>
        /// Non-persistent base for the classes created at run time; the constructor taking an
        /// XPClassInfo lets XPO build objects of such a class.
        /// </summary>
        [NonPersistent]
        public class BasePersistentClass : XPLiteObject
        {
            public BasePersistentClass(Session session) : base(session) { }
            public BasePersistentClass(Session session, XPClassInfo classInfo) : base(session, classInfo) { }
        }

        #endregion
    }
}
