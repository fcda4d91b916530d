/*
 * Keeps item rectangles on screen from overlapping by merging overlapping items into groups. The
 * root covers the whole screen area, and each root child is either a single leaf item or a group
 * whose children are leaves, so the tree never grows deeper. Insert and AutoLayout find the root
 * child with the largest overlap, merge the two, re-grid the group through CRTreeNode.ReLayout,
 * and repeat until nothing overlaps the merged node. UpdateNodesPosition recenters root children
 * on their targets, and enumeration yields only leaves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GLib;
using GLib.Render;

public class CRTree<T> : IEnumerable<CRTreeNode<T>>
{
	public CRTreeNode<T> root;
	/// <summary>
	/// True when root has no children; root starts with a null child list, so a new tree is empty.
	/// </summary>
	public bool IsEmpty { get { return this.root.isLeaf; } }

	int m_EnumerateIndex = 0;

	public CRTree(Rect rootRect)
	{
		// The root's width and height scale viewport coordinates into rect space for every node.
		this.root = new CRTreeNode<T>(default(T), rootRect, Vector3.zero);
	}

	public void Insert(T data, Rect rect, Vector3 targetPosition)
	{
		//先在root查找最合适位置
		int nodeIndex;
		// nodeIndex is the overlapped node's position in root.children, or -1 when nothing
		// overlaps.
		CRTreeNode<T> overlayedNode = GetBestFitNodeOverlayed(rect, out nodeIndex);

		CRTreeNode<T> newNode = new CRTreeNode<T>(data, rect, targetPosition);
		if (overlayedNode != null)
		{
			//加将新node添加到最合适节点中
			overlayedNode.AddChild(newNode);
			// Re-gridding can enlarge and move the group onto other root children, so OverlayCheck
			// continues merging from its index.
			overlayedNode.ReLayout(root.rect);

			OverlayCheck(overlayedNode, nodeIndex);
		}
		else
		{
			// An item that overlaps nothing becomes a leaf directly under root, with root as its
			// parent.
			root.AddChild(newNode);
		}
	}

	public void Remove(T data, Rect rect)
	{
		// Leaves are matched with data.Equals, and a group is searched only when rect overlaps the
		// group's current rect.
		if (!root.isLeaf)
		{
			for (int i = 0; i < root.children.Count; i++)
			{
				if (root.children[i].isLeaf)
				{
					if (root.children[i].data.Equals(data))
					{
						root.children.RemoveAt(i);
						return;
					}
				}
				else
				{
					if (rect.Overlaps(root.children[i].rect))
					{
						var groupNode = root.children[i];
						for (int j = 0; j < groupNode.children.Count; j++)
						{
							if (groupNode.children[j].data.Equals(data))
							{
								groupNode.children.RemoveAt(j);
								// A group emptied by this removal is dropped from root; a group
								// left with one child stays a group.
								if (groupNode.children.Count == 0)
								{
									root.children.RemoveAt(i);
								}
								return;
							}
						}
					}
				}
			}
		}
	}

	public void Clear()
	{
		if (!root.isLeaf)
		{
			root.children.Clear();
		}
	}

	IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
	public IEnumerator<CRTreeNode<T>> GetEnumerator()
	{
		if (!root.isLeaf)
		{
			for (int i = 0; i < root.children.Count; i++)
			{
				if (root.children[i].isLeaf)
				{
					yield return root.children[i];
				}
				else
				{
					var node = root.children[i];
					for (int j = 0; j < node.children.Count; j++)
					{
						yield return node.children[j];
					}
				}
			}
		}
	}

	public void UpdateNodesPosition()
	{
		if (!root.isLeaf)
		{
			for (int i = 0; i < root.children.Count; i++)
			{
				var itemNode = root.children[i];
				// Recenters each root child on its target's viewport position without checking
				// overlaps; groups keep their size.
				itemNode.UpdatePosition(root.rect);
			}
		}
	}

	public void AutoLayout()
	{
		if (!root.isLeaf)
		{
			for (int i = 0; i < root.children.Count; i++)
			{
				OverlayCheck(root.children[i], i);
			}
		}
	}

	public bool IsOverlayed()
	{
		if (!root.isLeaf)
		{
			for (int i = 0; i < root.children.Count; i++)
			{
				for (int j = 0; j < root.children.Count; j++)
				{
					if (i == j)
					{
						continue;
					}
					if (root.children[i].rect.Overlaps(root.children[j].rect))
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	void OverlayCheck(CRTreeNode<T> node,int nodeIndex)
	{
		int overlayedNodeIndex = 0;
		// Each pass merges node with its best-overlapping sibling, and the larger-area node
		// absorbs the smaller one; the loop ends when no sibling overlaps.
		while (true)
		{
			CRTreeNode<T> overlayedNode = GetBestFitNodeOverlayed(node.rect, out overlayedNodeIndex, nodeIndex);
			if (overlayedNode != null)
			{
				if (GetArea(node.rect) > GetArea(overlayedNode.rect))
				{
					root.children.Remove(overlayedNode);
					node.AddChild(overlayedNode);

					// Removing an entry before node shifts node's index down by one, which keeps
					// the exclusion index pointing at node.
					if (overlayedNodeIndex < nodeIndex)
					{
						nodeIndex--;
					}
				}
				else
				{
					root.children.Remove(node);
					overlayedNode.AddChild(node);

					// The absorbing node is checked next, and its index is corrected when node sat
					// before it.
					node = overlayedNode;

					if (nodeIndex < overlayedNodeIndex)
					{
						overlayedNodeIndex--;
					}
					nodeIndex = overlayedNodeIndex;
				}
				node.ReLayout(root.rect);
				continue;
			}
			else
			{
				break;
			}
		}
	}

	CRTreeNode<T> GetBestFitNodeOverlayed(Rect rect, out int childIndex, int exceptChildIndex = -1)
	{
		childIndex = -1;
		CRTreeNode<T> result = null;

		if (!root.isLeaf)
		{
			// Because the threshold starts at zero, a sibling is chosen only if the overlap rounds
			// to at least 1; an overlap that rounds to 0 is ignored.
			int overlayArea = 0;
			for (int i = 0; i < root.children.Count; i++)
			{
				if (i == exceptChildIndex)
				{
					continue;
				}
				var itemNode = root.children[i];
				if (rect.Overlaps(itemNode.rect))
				{
					var area = GetOverlayArea(rect, itemNode.rect);
					if (area > overlayArea)
					{
						overlayArea = area;
						result = itemNode;
						childIndex = i;
					}
				}
			}
		}

		return result;
	}

	static int GetArea(Rect rect)
	{
		return Mathf.RoundToInt(rect.width * rect.height);
	}

	static int GetOverlayArea(Rect what, Rect with)
	{
		// For example, (0,0,10,10) and (5,5,10,10) give left 5, bottom 5, right 10 and top 10, so
		// the area is 25; disjoint rects clamp to 0.
		var left = Mathf.Max(what.xMin, with.xMin);
		var bottom = Mathf.Max(what.yMin, with.yMin);
		var right = Mathf.Min(what.xMax, with.xMax);
		var top = Mathf.Min(what.yMax, with.yMax);
		return Mathf.RoundToInt(Mathf.Max(0f, right - left) * Mathf.Max(0f, top - bottom));
	}
}
