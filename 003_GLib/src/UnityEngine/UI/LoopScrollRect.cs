// Outside code: the base classes of the LoopScrollRect library (namespace UnityEngine.UI), which
// the tree holds only in part (its subclasses GLib.UI.LoopVertical/LoopHorizontalScrollRect and
// NewLoopVerticalScrollRect, and the LoopScrollDataSource/LoopScrollPrefabSource interfaces in
// GLib/UI/Common.cs). Written from what those subclasses and their users override and call, nothing
// more; it sits in this part because it uses the part's own source interfaces. Cells are real
// objects taken from the prefab source and filled by the data source; there is no drag-driven
// scrolling, so UpdateItems is left to the subclasses.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public enum LoopScrollRectDirection
    {
        Vertical
    }

    public abstract class LoopScrollRect : UIBehaviour, IBeginDragHandler, IEndDragHandler
    {
        public RectTransform content;
        public bool horizontal = true;
        public bool vertical = true;

        protected float threshold;
        protected int directionSign;
        protected float contentSpacing;
        protected GridLayoutGroup m_GridLayout;

        public bool dragging { get; private set; }

        protected abstract float GetSize();
        protected abstract float GetDimension(Vector2 vector);
        protected abstract Vector2 GetVector(float value);
        protected abstract bool UpdateItems(Bounds viewBounds, Bounds contentBounds);

        // Reads the grid and the spacing along the scroll axis from the content's layout group.
        protected void Init()
        {
            if (content == null)
                return;
            m_GridLayout = content.GetComponent<GridLayoutGroup>();
            if (m_GridLayout != null)
            {
                contentSpacing = GetDimension(m_GridLayout.spacing);
            }
            else
            {
                var layout = content.GetComponent<HorizontalOrVerticalLayoutGroup>();
                if (layout != null)
                    contentSpacing = layout.spacing;
            }
        }

        // This base has no item source: nothing can be added.
        protected float NewItemAtStart()
        {
            return 0f;
        }

        protected float NewItemAtEnd()
        {
            return 0f;
        }

        // Removes the first or last item of the content; returns its size, or 0 when it is empty.
        protected float DeleteItemAtStart()
        {
            if (content == null || content.childCount == 0)
                return 0f;
            Destroy(content.GetChild(0).gameObject);
            return GetSize();
        }

        protected float DeleteItemAtEnd()
        {
            if (content == null || content.childCount == 0)
                return 0f;
            Destroy(content.GetChild(content.childCount - 1).gameObject);
            return GetSize();
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            dragging = true;
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            dragging = false;
        }
    }

    public abstract class NewLoopScrollRect : UIBehaviour
    {
        public LoopScrollPrefabSource prefabSource;
        public LoopScrollDataSource dataSource;
        // A negative count makes the list endless.
        public int totalCount;
        public bool reverseDirection;

        [SerializeField] protected RectTransform m_Content;

        protected LoopScrollRectDirection direction;
        protected float threshold;
        // The data indices of the cells in the content: [itemTypeStart, itemTypeEnd).
        protected int itemTypeStart;
        protected int itemTypeEnd;
        protected GridLayoutGroup m_GridLayout;
        protected float contentSpacing;
        protected int contentConstraintCount = 1;
        protected float m_ContentTopPadding;
        protected float m_ContentBottomPadding;

        // Cells taken off the content, waiting to go back to the prefab source.
        private readonly List<Transform> m_TempPool = new List<Transform>();

        public RectTransform content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        // The number of lines of cells in the content.
        protected int CurrentLines
        {
            get { return Mathf.CeilToInt((itemTypeEnd - itemTypeStart) / (float)contentConstraintCount); }
        }

        protected abstract float GetSize(RectTransform item, bool includeSpacing);
        protected abstract float GetDimension(Vector2 vector);
        protected abstract float GetAbsDimension(Vector2 vector);
        protected abstract Vector2 GetVector(float value);
        protected abstract bool UpdateItems(Bounds viewBounds, Bounds contentBounds);

        // Reads the grid, the spacing and the top and bottom paddings from the content's layout
        // group.
        protected override void Awake()
        {
            base.Awake();
            if (m_Content == null)
                return;
            LayoutGroup layout = m_GridLayout = m_Content.GetComponent<GridLayoutGroup>();
            if (m_GridLayout != null)
            {
                contentSpacing = GetAbsDimension(m_GridLayout.spacing);
                if (m_GridLayout.constraint != GridLayoutGroup.Constraint.Flexible)
                    contentConstraintCount = m_GridLayout.constraintCount;
            }
            else
            {
                var line = m_Content.GetComponent<HorizontalOrVerticalLayoutGroup>();
                if (line != null)
                    contentSpacing = line.spacing;
                layout = line;
            }
            if (layout != null)
            {
                m_ContentTopPadding = layout.padding.top;
                m_ContentBottomPadding = layout.padding.bottom;
            }
        }

        // Gives every cell back and fills the content again from index 0 until the view is
        // covered or the data runs out.
        public void RefillCells()
        {
            if (m_Content == null)
                return;
            ReturnToTempPool(true, m_Content.childCount);
            ClearTempPool();
            itemTypeStart = 0;
            itemTypeEnd = 0;
            var view = transform as RectTransform;
            float sizeToFill = view != null ? GetAbsDimension(view.rect.size) : 0f;
            float sizeFilled = 0f;
            while (sizeFilled < sizeToFill)
            {
                float size = NewItemAtEnd(sizeFilled > 0f);
                if (size <= 0f)
                    break;
                sizeFilled += size;
            }
        }

        // Adds one line of cells after the last one; returns its size, or 0 when the data has ended.
        protected float NewItemAtEnd(bool includeSpacing)
        {
            if (totalCount >= 0 && itemTypeEnd >= totalCount)
                return 0f;
            float size = 0f;
            for (int i = 0; i < contentConstraintCount; i++)
            {
                RectTransform item = CreateCell(itemTypeEnd);
                if (reverseDirection)
                    item.SetAsFirstSibling();
                else
                    item.SetAsLastSibling();
                size = Mathf.Max(size, GetSize(item, includeSpacing));
                itemTypeEnd++;
                if (totalCount >= 0 && itemTypeEnd >= totalCount)
                    break;
            }
            return size;
        }

        // Adds one line of cells before the first one; returns its size, or 0 at the list's start.
        protected float NewItemAtStart(bool includeSpacing)
        {
            if (totalCount >= 0 && itemTypeStart <= 0)
                return 0f;
            float size = 0f;
            for (int i = 0; i < contentConstraintCount; i++)
            {
                itemTypeStart--;
                RectTransform item = CreateCell(itemTypeStart);
                if (reverseDirection)
                    item.SetAsLastSibling();
                else
                    item.SetAsFirstSibling();
                size = Mathf.Max(size, GetSize(item, includeSpacing));
                if (totalCount >= 0 && itemTypeStart <= 0)
                    break;
            }
            return size;
        }

        // Takes the first line of cells off; returns its size, or 0 when no cell is left.
        protected float DeleteItemAtStart()
        {
            if (itemTypeEnd <= itemTypeStart || m_Content.childCount == 0)
                return 0f;
            float size = 0f;
            for (int i = 0; i < contentConstraintCount && itemTypeEnd > itemTypeStart; i++)
            {
                Transform cell = m_Content.GetChild(reverseDirection ? m_Content.childCount - 1 : 0);
                size = Mathf.Max(size, GetSize(cell as RectTransform, true));
                ReturnToTempPool(!reverseDirection, 1);
                itemTypeStart++;
            }
            return size;
        }

        // Takes the last line of cells off; returns its size, or 0 when no cell is left.
        protected float DeleteItemAtEnd()
        {
            if (itemTypeEnd <= itemTypeStart || m_Content.childCount == 0)
                return 0f;
            float size = 0f;
            for (int i = 0; i < contentConstraintCount && itemTypeEnd > itemTypeStart; i++)
            {
                Transform cell = m_Content.GetChild(reverseDirection ? 0 : m_Content.childCount - 1);
                size = Mathf.Max(size, GetSize(cell as RectTransform, true));
                ReturnToTempPool(reverseDirection, 1);
                itemTypeEnd--;
            }
            return size;
        }

        // Moves count cells from the start (or the end) of the content to the temp pool.
        protected void ReturnToTempPool(bool fromStart, int count)
        {
            for (int i = 0; i < count && m_Content.childCount > 0; i++)
            {
                Transform cell = m_Content.GetChild(fromStart ? 0 : m_Content.childCount - 1);
                cell.SetParent(transform, false);
                m_TempPool.Add(cell);
            }
        }

        // Gives the pooled cells back to the prefab source.
        protected void ClearTempPool()
        {
            foreach (Transform cell in m_TempPool)
                prefabSource.ReturnObject(cell);
            m_TempPool.Clear();
        }

        private RectTransform CreateCell(int index)
        {
            Transform cell = prefabSource.GetObject().transform;
            cell.SetParent(m_Content, false);
            dataSource.ProvideData(cell, index);
            return cell as RectTransform;
        }
    }
}
