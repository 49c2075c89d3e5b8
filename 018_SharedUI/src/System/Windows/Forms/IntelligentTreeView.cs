using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace System.Windows.Forms
{
    /// <summary>
    /// Tree view for IntelligentTreeNodes: shows their check box and radio button states as state
    /// images, toggles them on a click on that image, raises BeforeCheck/AfterCheck for their
    /// changes, and lets several nodes be selected with Ctrl (SelectedNodes, NodeUnselected).
    /// </summary>
    public class IntelligentTreeView : TreeView
    {
        private readonly List<TreeNode> _listSelectedNodes = new List<TreeNode>();

        /// <summary>
        /// Raised for each node that leaves the selection.
        /// </summary>
        public event EventHandler<TreeViewEventArgs> NodeUnselected;

        /// <summary>
        /// The selected nodes, in the order they were selected.
        /// </summary>
        public List<TreeNode> SelectedNodes
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _listSelectedNodes; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IntelligentTreeView()
        {
            // The state images in the order IntelligentTreeNode indexes them: check box unchecked
            // and checked, radio button unchecked and checked.
            ImageList images = new ImageList();
            images.ImageSize = new Size(16, 16);
            images.Images.Add(Shared.UI.Properties.Resources.imgCheckUnchecked16);
            images.Images.Add(Shared.UI.Properties.Resources.imgCheckChecked16);
            images.Images.Add(Shared.UI.Properties.Resources.imgRadioUnchecked16);
            images.Images.Add(Shared.UI.Properties.Resources.imgRadioChecked16);
            StateImageList = images;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void FireBeforeCheckEvent(IntelligentTreeNode node)
        {
            OnBeforeCheck(new TreeViewCancelEventArgs(node, false, TreeViewAction.Unknown));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void FireAfterCheckEvent(IntelligentTreeNode node)
        {
            OnAfterCheck(new TreeViewEventArgs(node, TreeViewAction.Unknown));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            IntelligentTreeNode node = e.Node as IntelligentTreeNode;
            if (e.Button == MouseButtons.Left && node != null && node.Type != IntelligentTreeNode.NodeType.None
                && HitTest(e.Location).Location == TreeViewHitTestLocations.StateImage)
            {
                // A radio button is only ever switched on by a click; its siblings switch off.
                node.Checked = node.Type == IntelligentTreeNode.NodeType.RadioButton || !node.Checked;
            }
            base.OnNodeMouseClick(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    // Ctrl toggles the node in or out of the selection.
                    if (_listSelectedNodes.Contains(e.Node))
                        Unselect(e.Node);
                    else
                        Select(e.Node);
                }
                else
                {
                    foreach (TreeNode n in _listSelectedNodes.ToArray())
                    {
                        if (n != e.Node) Unselect(n);
                    }
                    if (!_listSelectedNodes.Contains(e.Node)) Select(e.Node);
                }
            }
            base.OnAfterSelect(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Select(TreeNode node)
        {
            _listSelectedNodes.Add(node);
            node.BackColor = SystemColors.Highlight;
            node.ForeColor = SystemColors.HighlightText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Unselect(TreeNode node)
        {
            _listSelectedNodes.Remove(node);
            node.BackColor = BackColor;
            node.ForeColor = ForeColor;
            if (NodeUnselected != null)
            {
                NodeUnselected(this, new TreeViewEventArgs(node));
            }
        }
    }
}
