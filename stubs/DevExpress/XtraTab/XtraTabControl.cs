// Stands in for DevExpress.XtraTab: a plain stand-in over the WinForms TabControl and TabPage.
// Selecting a page raises SelectedPageChanging (cancellable) and SelectedPageChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }

        public bool Cancel { get; set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    /// <summary>A tab control of XtraTabPages.</summary>
    public class XtraTabControl : TabControl, System.ComponentModel.ISupportInitialize
    {
        private XtraTabPage _pagePrev;

        // Designer code brackets its setup with these (vector tool's FieldEditForm); nothing to do here.
        public void BeginInit() { }
        public void EndInit() { }

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
        }

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;

        public new XtraTabPageCollection TabPages { get; private set; }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        internal TabPageCollection BaseTabPages => base.TabPages;

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            var args = new TabPageChangingEventArgs(_pagePrev, e.TabPage as XtraTabPage);
            SelectedPageChanging?.Invoke(this, args);
            if (args.Cancel) e.Cancel = true;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage prev = _pagePrev;
            if (prev == SelectedTabPage) return;
            _pagePrev = SelectedTabPage;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, _pagePrev));
        }
    }

    /// <summary>A tab page; hiding it (PageVisible) takes it off the tab strip until shown again.</summary>
    public class XtraTabPage : TabPage
    {
        private bool _bPageVisible = true;
        private Image _image;

        public Image Image
        {
            get { return _image; }
            // The image is only stored and never drawn on the tab, unlike DevExpress, which shows
            // a page's Image in its header.
            set { _image = value; }
        }

        public string Tooltip
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }

        internal XtraTabControl Owner { get; set; }

        public bool PageVisible
        {
            get { return _bPageVisible; }
            set
            {
                if (_bPageVisible == value) return;
                _bPageVisible = value;
                Owner?.TabPages.UpdateVisible();
            }
        }
    }

    /// <summary>The pages of a tab control, hidden ones included.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly List<XtraTabPage> _list = new List<XtraTabPage>();
        private readonly XtraTabControl _owner;

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            _owner = owner;
        }

        public int Count => _list.Count;
        public XtraTabPage this[int index] => _list[index];

        public XtraTabPage Add(string text)
        {
            var page = new XtraTabPage { Text = text };
            Add(page);
            return page;
        }

        public void Add(XtraTabPage page)
        {
            page.Owner = _owner;
            _list.Add(page);
            UpdateVisible();
        }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (XtraTabPage page in pages) { page.Owner = _owner; _list.Add(page); }
            UpdateVisible();
        }

        public void Insert(int index, XtraTabPage page)
        {
            page.Owner = _owner;
            _list.Insert(index, page);
            UpdateVisible();
        }

        public void Remove(XtraTabPage page)
        {
            if (!_list.Remove(page)) return;
            _owner.BaseTabPages.Remove(page);
            page.Owner = null;
        }

        public void Clear()
        {
            _list.Clear();
            _owner.BaseTabPages.Clear();
        }

        public bool Contains(XtraTabPage page) => _list.Contains(page);
        public int IndexOf(XtraTabPage page) => _list.IndexOf(page);

        /// <summary>Puts the visible pages on the tab strip, in order.</summary>
        internal void UpdateVisible()
        {
            TabControl.TabPageCollection tabs = _owner.BaseTabPages;
            int i = 0;
            foreach (XtraTabPage page in _list)
            {
                if (!page.PageVisible)
                {
                    if (tabs.Contains(page)) tabs.Remove(page);
                    continue;
                }
                if (i >= tabs.Count || tabs[i] != page)
                {
                    if (tabs.Contains(page)) tabs.Remove(page);
                    tabs.Insert(i, page);
                }
                i++;
            }
        }

        public IEnumerator<XtraTabPage> GetEnumerator() => _list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
