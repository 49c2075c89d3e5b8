// Stands in for DevExpress.XtraBars.Docking2010 (document manager, tabbed view): a plain stand-in
// over WinForms. The tabbed view is a TabControl filling the manager's container; dock panels
// docked as tabbed documents become its pages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;

namespace DevExpress.XtraBars.Docking2010
{
    /// <summary>Shows its view (a tabbed view) in its container control.</summary>
    public class DocumentManager : Component, ISupportInitialize
    {
        private static readonly ConditionalWeakTable<Control, DocumentManager> _managers = new ConditionalWeakTable<Control, DocumentManager>();
        private Control _container;
        private BaseView _view;

        public DocumentManager() { }

        public DocumentManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        public BaseViewCollection ViewCollection { get; } = new BaseViewCollection();

        public Control ContainerControl
        {
            get { return _container; }
            set
            {
                if (_container != null) _managers.Remove(_container);
                _container = value;
                if (value != null) _managers.Add(value, this);
                Attach();
            }
        }

        public BaseView View
        {
            get { return _view; }
            set { _view = value; Attach(); }
        }

        public void BeginInit() { }
        public void EndInit() { Attach(); }

        private void Attach()
        {
            TabbedView tv = _view as TabbedView;
            if (tv == null || _container == null) return;
            if (tv.TabControl.Parent != _container)
            {
                _container.Controls.Add(tv.TabControl);
                tv.TabControl.BringToFront();
            }
        }

        /// <summary>The document manager working in the given container, if any.</summary>
        internal static DocumentManager FromContainer(Control container)
        {
            DocumentManager dm;
            return container != null && _managers.TryGetValue(container, out dm) ? dm : null;
        }
    }

    public class BaseViewCollection : IEnumerable<BaseView>
    {
        private readonly List<BaseView> _list = new List<BaseView>();

        public int Count => _list.Count;

        public void AddRange(BaseView[] views) => _list.AddRange(views);

        public IEnumerator<BaseView> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        public event QueryControlEventHandler QueryControl;

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Asks the application for a document's control.</summary>
        protected Control OnQueryControl(BaseDocument document)
        {
            var e = new QueryControlEventArgs(document);
            QueryControl?.Invoke(this, e);
            return e.Control;
        }
    }

    public class BaseDocument : ISupportInitialize
    {
        public string Caption { get; set; }
        public string ControlName { get; set; }
        public Control Control { get; internal set; }
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public IDocumentProperties Properties { get; } = new IDocumentProperties();

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>What a document allows (kept only).</summary>
    public class IDocumentProperties
    {
        /// <summary>
        /// These values are only stored, as are FloatLocation and FloatSize. In DevExpress they
        /// decide whether a document's tab can be closed or floated.
        /// </summary>
        public DefaultBoolean AllowClose { get; set; }
        public DefaultBoolean AllowFloat { get; set; }
        public DefaultBoolean AllowFloatOnDoubleClick { get; set; }
    }

    public class QueryControlEventArgs : EventArgs
    {
        public QueryControlEventArgs(BaseDocument document)
        {
            Document = document;
        }

        public BaseDocument Document { get; private set; }
        public Control Control { get; set; }
    }

    public delegate void QueryControlEventHandler(object sender, QueryControlEventArgs e);
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    /// <summary>A view that shows its documents as the pages of a TabControl.</summary>
    public class TabbedView : BaseView
    {
        /// <summary>
        /// The pages belong to a plain WinForms TabControl, whose tab headers have no close button
        /// and can't be dragged out to float. DevExpress's tabbed view draws its own headers, which
        /// offer both.
        /// </summary>
        internal TabControl TabControl { get; } = new TabControl { Dock = DockStyle.Fill };

        /// <summary>Puts a dock panel on a page of its own.</summary>
        internal void AddPanel(DockPanel panel)
        {
            var page = new TabPage(string.IsNullOrEmpty(panel.TabText) ? panel.Text : panel.TabText);
            panel.Parent?.Controls.Remove(panel);
            page.Controls.Add(panel);
            TabControl.TabPages.Add(page);
            TabControl.SelectedTab = page;
        }

        /// <summary>Takes away the page of a dock panel.</summary>
        internal void RemovePanel(DockPanel panel)
        {
            TabPage page = TabControl.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Controls.Contains(panel));
            if (page == null) return;
            page.Controls.Remove(panel);
            TabControl.TabPages.Remove(page);
        }
    }

    public class Document : BaseDocument
    {
    }

    public class DocumentGroup : ISupportInitialize
    {
        public DocumentCollection Items { get; } = new DocumentCollection();

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class DocumentCollection : IEnumerable<Document>
    {
        private readonly List<Document> _list = new List<Document>();

        public int Count => _list.Count;

        /// <summary>
        /// This only stores the documents and shows no page for them. In DevExpress each document
        /// of a group appears as a tab of the view.
        /// </summary>
        public void AddRange(Document[] documents) => _list.AddRange(documents);

        public IEnumerator<Document> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
