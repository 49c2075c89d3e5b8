/*
 * A tree node that shows its check box or radio-button state through state images and keeps that
 * state in its own flag rather than in the base node's. Every change to Checked goes through
 * UpdateCheckState. That method fires the owning IntelligentTreeView's before and after events,
 * pushes the state down to children and checks ancestors. It also unchecks sibling radio buttons
 * and mirrors the change between a node and its clones. Its early return when the state already
 * matches is what stops these mutual calls from looping forever.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace System.Windows.Forms
{
    public class IntelligentTreeNode : TreeNode
    {
        public enum NodeType
        {
            None = 0,
            /// <summary>
            /// The name the WMS manager gives a plain node (no check box or radio button).
            /// </summary>
            Standard = None,
            CheckBox,
            RadioButton,
            /// <summary>
            /// The surface profiler's nodes: a profile (a measured line) and one of its points.
            /// </summary>
            Measurement,
            Object
        }

        private NodeType _type;
        public NodeType Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return _type; }
            // The setter is private, so a node's type is fixed once the constructor has set it.
            [MethodImpl(MethodImplOptions.NoInlining)] private set { _type = value; }
        }

        private bool _bIsChecked;
        /// <summary>
        /// This hides the base Checked property; outside the constructor only _bIsChecked changes,
        /// and the state shows on screen only through StateImageIndex.
        /// </summary>
        public bool Checked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _bIsChecked; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { UpdateCheckState(value, false, false); }
        }

        /// <summary>
        /// Every clone made from this node is added here, and check changes on this node are
        /// replayed onto each of them.
        /// </summary>
        public readonly List<IntelligentTreeNode> _listClones;
        /// <summary>
        /// On a clone, this points back at the node it was cloned from, so a change on the clone
        /// flows back to that source.
        /// </summary>
        protected IntelligentTreeNode _parent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IntelligentTreeNode(string strText, int iImageIndex, int iSelectedImagedIndex, NodeType type)
            : this(strText, iImageIndex, iSelectedImagedIndex, type, null, false)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IntelligentTreeNode(string strText, int iImageIndex, int iSelectedImagedIndex, NodeType type, object objTag)
            : this(strText, iImageIndex, iSelectedImagedIndex, type, objTag, false)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IntelligentTreeNode(string strText, int iImageIndex, int iSelectedImagedIndex, NodeType type, object objTag, bool bChecked)
            : base(strText, iImageIndex, iSelectedImagedIndex)
        {
            _listClones = new List<IntelligentTreeNode>();
            Type = type;
            Tag = objTag;
            // Both flags are set directly here, so construction fires no check events and triggers
            // no cascading.
            _bIsChecked = base.Checked = bChecked;
            UpdateImageIndex();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            return Equals(obj as IntelligentTreeNode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            unchecked
            {
                // The arithmetic sits inside unchecked so that overflow from multiplying by 397
                // wraps instead of throwing. Checked and Tag are left out, matching Equals.
                int result = (int)Type;
                result = (result * 397) ^ (Text != null ? Text.GetHashCode() : 0);
                result = (result * 397) ^ ImageIndex;
                result = (result * 397) ^ SelectedImageIndex;
                return result;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(IntelligentTreeNode n)
        {
            if (n == null)
            {
                return false;
            }
            // Two nodes are equal when their type, text and both image indices match, even if they
            // differ in check state, tag or children.
            return Type.Equals(n.Type) && string.Equals(Text, n.Text) && ImageIndex == n.ImageIndex && SelectedImageIndex == n.SelectedImageIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            IntelligentTreeNode clone = new IntelligentTreeNode(Text, ImageIndex, SelectedImageIndex, Type, Tag, Checked);
            // This links the clone and its source in both directions, so checking either one
            // updates the other.
            clone._parent = this;
            _listClones.Add(clone);
            foreach (TreeNode item in Nodes)
            {
                // Children are cloned through their own Clone. Any IntelligentTreeNode child
                // therefore also gets linked to its own copy.
                clone.Nodes.Add((TreeNode)item.Clone());
            }
            return clone;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateImageIndex()
        {
            try
            {
                if (Type == NodeType.None)
                {
                    // A value of -1 shows no state image, so plain nodes show no box.
                    StateImageIndex = -1;
                    return;
                }
                // A check box maps to state images 0 and 1, and every other non-None type maps to
                // 2 and 3. For example, a checked radio button gets 2 + 1 = 3.
                int iIndex = Type == NodeType.CheckBox ? 0 : 2;
                iIndex += Checked ? 1 : 0;
                StateImageIndex = iIndex;
            }
            catch (Exception)
            {
                // A failed image update is swallowed; it only breaks into a debugger if one is
                // attached.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateCheckState(bool bState, bool bFromChild, bool bFromParent)
        {
            // Returning when nothing changes ends the recursion between parent, children, siblings
            // and clones.
            if (_bIsChecked != bState)
            {
                // A radio button cannot be unchecked directly. Only a cascade from its parent, a
                // sibling or its clone source (bFromParent) can clear it.
                if (Type == NodeType.RadioButton && !bState && !bFromParent)
                {
                    return;
                }
                _bIsChecked = bState;
                IntelligentTreeView tree = TreeView as IntelligentTreeView;
                if (tree != null)
                {
                    // By the time handlers of the before-check event run, _bIsChecked already
                    // holds the new value.
                    tree.FireBeforeCheckEvent(this);
                }
                UpdateImageIndex();
                if (tree != null)
                {
                    tree.FireAfterCheckEvent(this);
                }

                // When the call comes up from a child, the change is not pushed back down to that
                // child's siblings.
                if (!bFromChild)
                {
                    bool bRadio = false;
                    foreach (TreeNode n in Nodes)
                    {
                        if (n is IntelligentTreeNode)
                        {
                            IntelligentTreeNode treenode = (IntelligentTreeNode)n;
                            // A radio child is skipped if the child updated just before it was a
                            // radio. With children R1, R2 and C, checking the parent checks R1 and
                            // C but not R2.
                            if (!(treenode.Type == NodeType.RadioButton && bRadio))
                            {
                                treenode.UpdateCheckState(bState, false, true);
                                bRadio = treenode.Type == NodeType.RadioButton;
                            }
                        }
                    }
                }

                // Only checking moves upward. Unchecking a child leaves its ancestors checked.
                if (Parent != null && Parent is IntelligentTreeNode && bState)
                {
                    ((IntelligentTreeNode)Parent).UpdateCheckState(true, true, false);
                }

                // Siblings are unchecked with bFromParent set, which gets them past the radio
                // guard. Because bFromChild is clear, their own children are unchecked as well.
                if (Type == NodeType.RadioButton && bState)
                {
                    TreeNode n = PrevNode;
                    while (n != null)
                    {
                        if (n is IntelligentTreeNode)
                        {
                            IntelligentTreeNode treenode = (IntelligentTreeNode)n;
                            if (treenode.Type == NodeType.RadioButton)
                            {
                                treenode.UpdateCheckState(false, false, true);
                            }
                        }
                        n = n.PrevNode;
                    }
                    n = NextNode;
                    while (n != null)
                    {
                        if (n is IntelligentTreeNode)
                        {
                            IntelligentTreeNode treenode = (IntelligentTreeNode)n;
                            if (treenode.Type == NodeType.RadioButton)
                            {
                                treenode.UpdateCheckState(false, false, true);
                            }
                        }
                        n = n.NextNode;
                    }
                }

                if (_parent != null)
                {
                    _parent.UpdateCheckState(bState, true, false);
                }
                foreach (IntelligentTreeNode item in _listClones)
                {
                    item.UpdateCheckState(bState, false, true);
                }
            }
        }
    }
}
