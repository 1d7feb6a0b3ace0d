namespace LORVIRA.Wiser.Common.Util
{
	/// <summary>
	/// Use to store integers in a binary structure to
	/// efficiently determine if an integer :
	/// 1) has been added
	/// 2) does not exist.
	/// </summary>
	public class IntBinaryTree
	{
		private Node root;

		public IntBinaryTree()
		{
		}

		public void Insert(int value)
		{
			Node newNode = new Node();
			newNode.value = value;

			if(IsTreeEmpty())
			{
				root = newNode;
				return;
			}

			// Values go left when smaller and right otherwise; the tree is never rebalanced, so
			// sorted input makes it a chain and search becomes linear.
			InsertNode(newNode, root);
		}

		/// <summary>
		/// Inserts the specified new node recursively.
		/// </summary>
		/// <param name="newNode">New node.</param>
		/// <param name="existingNode">Existing node.</param>
		private void InsertNode(Node newNode, Node existingNode)
		{
			// Duplicates are dropped, so each value is stored once and Insert acts as set
			// insertion.
			if(existingNode.value == newNode.value)
			{
				// Already exists.
				return;
			}
			else if(newNode.value < existingNode.value) 
			{
				if(existingNode.left == null)
				{
					existingNode.left = newNode;
				}
				else 
				{
					// Recursion depth equals tree height, so very long ascending or descending
					// inserts can exhaust the stack.
					InsertNode(newNode, existingNode.left);
				}
			}
			else 
			{
				if(existingNode.right == null)
				{
					existingNode.right = newNode;
				}
				else 
				{
					InsertNode(newNode, existingNode.right);
				}
			}
		}

		public bool Find(int value)
		{
			if(root == null)
			{
				return false;
			}
			return FindNode(root, value);
		}

		private bool FindNode(Node node, int value)
		{
			// Search follows the same ordering rule as InsertNode; both must change together.
			if(node.value == value)
			{
				return true;
			} 
			else if(value < node.value)
			{
				if(node.left == null)
				{
					return false;
				}
				return FindNode(node.left, value);
			}
			else 
			{
				if(node.right == null)
				{
					return false;
				}
				return FindNode(node.right, value);
			}
		}

		public bool IsTreeEmpty()
		{
			return root == null;
		}

		private class Node
		{
			public int value;
			public Node left;
			public Node right;
		}
	}
}
