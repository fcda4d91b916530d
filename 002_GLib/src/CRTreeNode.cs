/*
 * A node of CRTree: a leaf holds one item's data, screen rect and world target, while a group
 * holds leaves laid out in a grid. AddChild turns a leaf into a group by moving its own item into
 * a new child. ReLayout places the children in local coordinates and centers the group on their
 * average world target as the main camera sees it.
 */
using UnityEngine;
using System.Collections.Generic;
using GLib;
using GLib.Render;

public class CRTreeNode<T>
{
	static int margin = 4;

	public T data;
	public Rect rect;
	public Vector3 targetPosition;
	public List<CRTreeNode<T>> children;
	public CRTreeNode<T> parent;

	public CRTreeNode(T data, Rect rect, Vector3 targetPosition)
	{
		this.data = data;
		this.rect = rect;
		this.targetPosition = targetPosition;
	}

	public void AddChild(CRTreeNode<T> node)
	{
		if (children == null)
		{
			this.children = new List<CRTreeNode<T>>();
			if (parent != null)
			{
				// A leaf that has a parent keeps its own item as the first child, then clears its
				// data; root has no parent and skips this step.
				var subNode = new CRTreeNode<T>(this.data, this.rect, this.targetPosition);
				this.children.Add(subNode);
				subNode.parent = this;

				this.data = default(T);
			}
		}

		if (node.isLeaf)
		{
			this.children.Add(node);
			node.parent = this;
		}
		else
		{
			// A group being added is flattened: its children move here, so groups stay one level
			// deep.
			for (int i = 0; i < node.children.Count; i++)
			{
				this.children.Add(node.children[i]);
				node.children[i].parent = this;
			}
		}
	}

	public void ReLayout(Rect rootRect)
	{
		children.Sort(SortNodeByMinXY);

		targetPosition = Vector3.zero;

		// Items per row is ceil(sqrt(count)); for example, five children of width 20 get x 0, 24
		// and 48, and the next row starts at the tallest yMax so far plus 4.
		int maxRow = Mathf.CeilToInt(Mathf.Sqrt(children.Count));
		int index_row = 0;
		int index_col = 0;
		int maxHeight = 0;
		int maxWidth = 0;
		for (int i = 0; i < children.Count; i++)
		{
			if (i != 0 && i % maxRow == 0)
			{
				index_row = 0;
				index_col = maxHeight + margin;
			}
			var subNode = children[i];
			subNode.rect = new Rect(index_row, index_col, subNode.rect.width, subNode.rect.height);
			index_row = (int)(subNode.rect.xMax + margin);

			maxWidth = Mathf.Max(maxWidth, (int)subNode.rect.xMax);
			maxHeight = Mathf.Max(maxHeight, (int)subNode.rect.yMax);

			// 记录目标位置
			targetPosition += subNode.targetPosition;
		}

		// 取得群组的目标位置
		targetPosition /= children.Count;
		// The group rect takes the grid's size and is centered on the average target's viewport
		// position, scaled to the root size.
		var viewPos = MonoBehaviourEX<CameraMgr>.Instance.GetMainCamera().WorldToViewportPoint(targetPosition);
		var size = new Vector2(maxWidth, maxHeight);
		var pos = new Vector2(viewPos.x * rootRect.width, viewPos.y * rootRect.height) - size * 0.5f;
		rect = new Rect(pos, size);
	}

	public void UpdatePosition(Rect rootRect)
	{
		var viewPos = MonoBehaviourEX<CameraMgr>.Instance.GetMainCamera().WorldToViewportPoint(targetPosition);
		// A target behind the camera is pushed far left, so its rect lies outside the root area.
		if (viewPos.z < 0f)
		{
			viewPos.x = -9999;
		}

		var size = rect.size;
		var pos = new Vector2(viewPos.x * rootRect.width, viewPos.y * rootRect.height) - size * 0.5f;
		rect = new Rect(pos, size);
	}

	public bool isLeaf { get { return children == null || children.Count == 0; } }

	public Rect GetRectInRoot()
	{
		if (isLeaf)
		{
			// Leaf rects are relative to their parent, so the parent's origin is added.
			return new Rect(parent.rect.xMin + rect.xMin, parent.rect.yMin + rect.yMin, rect.width, rect.height);
		}
		return rect;
	}

	static int SortNodeByMinXY(CRTreeNode<T> a, CRTreeNode<T> b)
	{
		return (a.rect.xMin + a.rect.yMin).CompareTo(b.rect.xMin + b.rect.yMin);
	}
}
