/*
 * Checks TreeNode<int>, built from plain ints: pre-order traversal, indexing, shallow versus deep
 * containment, moving a child and removing it.
 */
using System.Collections.Generic;
using Xunit;

namespace DrDNA.Tests
{
	public class TreeNodeTests
	{
		[Fact]
		public void AddsRemovesFindsAndTraversesInPreOrder()
		{
			TreeNode<int> root = 1;
			TreeNode<int> a = 2, b = 3, c = 4;
			root.AddChild(a);
			root.AddChild(b);
			a.AddChild(c);
			List<int> order = new List<int>();
			root.Traverse(n => order.Add(n));
			Assert.Equal(new[] { 1, 2, 4, 3 }, order);
			Assert.Same(b, root[1]);
			Assert.True(root.ContainsDeepChild(c));
			Assert.False(root.ContainsChild(c));

			// Adding c under b moves it away from a, and removing it clears its Parent.
			b.AddChild(c);
			Assert.Same(b, c.Parent);
			Assert.False(a.ContainsChild(c));
			b.RemoveChild(c);
			Assert.Null(c.Parent);
			Assert.False(root.ContainsDeepChild(c));
		}
	}
}
