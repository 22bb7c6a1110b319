using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Generic tree node. Each node has at most one parent, and a node's children keep their insertion
/// order.
/// </summary>
public class TreeNode<T> {
    #region Fields and Properties    
    TreeNode<T> _parent = null;
    T _value = default(T);
    LinkedList<TreeNode<T>> _children = new LinkedList<TreeNode<T>>();

    public TreeNode() { }

    public TreeNode(T val) {
        _value = val;
    }

    public T Value { get { return _value; } set { _value = value; } }
    public TreeNode<T> Parent { get { return _parent; } private set { _parent = value; } }
    /// <summary>
    /// ElementAt walks the linked list from the start, so each lookup is linear. An index outside
    /// the children throws ArgumentOutOfRangeException.
    /// </summary>
    public TreeNode<T> this[int idx] {
      get { return _children.ElementAt(idx); }
    }
    public IEnumerable<TreeNode<T>> Children { get { return _children.AsEnumerable(); ; } }
    #endregion
    #region Public Methods
    /// <summary>
    /// Appends a child node to the end of the node's children.
    /// Also sets the childs Parent property.
    /// </summary>
    public void AddChild(TreeNode<T> node) {
      // Detaching from the old parent first keeps a node out of two child lists. Re-adding an
      // existing child moves it to the end.
      if (node.Parent != null) {
        node.Parent.RemoveChild(node);
      }
      _children.AddLast(node);
      node.Parent = this;
    }

    public void RemoveChild(TreeNode<T> node) {
      if (_children.Contains(node)) {
        _children.Remove(node);
        node.Parent = null;
      }
    }

    /// <summary>
    /// Determines whether this node contains given node within its children.
    /// </summary>
    public bool ContainsChild(TreeNode<T> node) {
        return _children.Contains(node);
    }

    /// <summary>
    /// Determines whether this node contains given node within its children (recursively).
    /// </summary>
    public bool ContainsDeepChild(TreeNode<T> node) {
        // The delegate is declared as null first so the lambda can call itself. The search is
        // depth-first, and its recursion goes as deep as the tree.
        Func<TreeNode<T>, bool> recurse = null;
        recurse = n => {
            if (n._children.Contains(node))
                return true;
            else {
                foreach (TreeNode<T> child in n.Children) {
                    var found = recurse(child);
                    if (found) {
                        return true;
                    }
                }
                return false;
            }
        };
        return recurse(this);
    }

    #endregion
    #region Helper Functions
    /// <summary>
    /// Performs a Pre-Order Traversal on the tree 
    /// </summary>
    /// <param name="action">Action to perform on each element.
    /// </param>
    public void Traverse(Action<TreeNode<T>> action) {
        Action<TreeNode<T>> recurse = null;
        // Pre-order: the action sees a parent before any of its children, and siblings in
        // insertion order.
        recurse = n => {
            action(n);
            foreach (TreeNode<T> child in n.Children) {
                recurse(child);
            }
        };

        recurse(this);
    }

    #endregion
    #region Operators 
    public static implicit operator T(TreeNode<T> node) {
      return node.Value;
    }

    /// <summary>
    /// Each conversion from T builds a new node with no parent or children. Converting a null node
    /// to T throws NullReferenceException.
    /// </summary>
    public static implicit operator TreeNode<T>(T val) {
      return new TreeNode<T>(val);
    }
    #endregion
}
