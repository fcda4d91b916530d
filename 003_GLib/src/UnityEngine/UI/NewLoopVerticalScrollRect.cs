/*
 * Vertical form of NewLoopScrollRect: supplies y-axis sizes and the UpdateItems step that keeps
 * cells covering the view. UpdateItems first handles jumps where the content lies wholly above or
 * below the view, returning every cell to the temp pool, moving the index range by the whole rows
 * that fit in the gap and shifting the content to match. It then removes cells past the threshold
 * at either end and creates cells where the view reaches an uncovered edge; the temp pool is
 * cleared only when something changed.
 */
using UnityEngine;
using UnityEngine.UI;



namespace UnityEngine.UI
{
    [AddComponentMenu("UI/NewLoop Vertical Scroll Rect", 51)]
    [DisallowMultipleComponent]
    public class NewLoopVerticalScrollRect : NewLoopScrollRect
    {
        protected override float GetSize(RectTransform item, bool includeSpacing)
        {
            // One cell's height, plus spacing if asked, scaled by the content's y scale:
            // cellSize.y 100 and spacing 10 at scale 1 give 110.
            float size = includeSpacing ? contentSpacing : 0;
            if (m_GridLayout != null)
            {
                size += m_GridLayout.cellSize.y;
            }
            else
            {
                size += LayoutUtility.GetPreferredHeight(item);
            }
            size *= m_Content.localScale.y;
            return size;
        }

        protected override float GetDimension(Vector2 vector)
        {
            return vector.y;
        }

        protected override float GetAbsDimension(Vector2 vector)
        {
            return vector.y;
        }

        protected override Vector2 GetVector(float value)
        {
            return new Vector2(0, value);
        }

        protected override void Awake()
        {
            // The direction is set before base.Awake so the base setup sees it as vertical.
            direction = LoopScrollRectDirection.Vertical;
            base.Awake();

            GridLayoutGroup layout = content.GetComponent<GridLayoutGroup>();
            // Only FixedColumnCount grids are supported; any other constraint logs an error but
            // setup carries on.
            if (layout != null && layout.constraint != GridLayoutGroup.Constraint.FixedColumnCount)
            {
                Debug.LogError("[LoopHorizontalScrollRect] unsupported GridLayoutGroup constraint");
            }
        }

        protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds)
        {
            bool changed = false;
            // The view's top is below the content's bottom, so every current cell has scrolled out
            // above the view.
            if (viewBounds.max.y < contentBounds.min.y)
            {
                // item is at up side of view, move it to bottom side.
                if (itemTypeEnd > itemTypeStart)
                {

                    // Stays -1 for a list with negative totalCount, which skips the upper clamp
                    // below.
                    int itemCount = -1;
                    if (totalCount >= 0)
                    {
                        itemCount = Mathf.Max(0, totalCount - (itemTypeEnd - itemTypeStart));
                    }
                    float size = contentBounds.size.y;
                    // Average row height: content height minus the gaps, over the row count; 330
                    // high with spacing 10 over 3 rows gives (330 - 20) / 3 = 103.33.
                    float elementSize = (size - contentSpacing * (CurrentLines - 1)) / CurrentLines;
                    ReturnToTempPool(true, itemTypeEnd - itemTypeStart);
                    itemTypeStart = itemTypeEnd;
                    // Whole rows that fit in the gap; a 500 gap with rows of 100 plus 10 spacing
                    // gives floor(500 / 110) = 4.
                    int offsetCount = Mathf.FloorToInt((contentBounds.min.y - viewBounds.max.y) / (elementSize + contentSpacing));
                    // Limits the jump so the start index does not pass the items left beyond the
                    // current range.
                    if (itemCount >= 0 && itemTypeStart + offsetCount * contentConstraintCount > itemCount)
                    {
                        offsetCount = Mathf.FloorToInt((itemCount - itemTypeStart) / (float)contentConstraintCount);
                    }
                    // Each row holds contentConstraintCount items, so skipping 4 rows of 3 columns
                    // moves the start by 12.
                    itemTypeStart += offsetCount * contentConstraintCount;
                    if (totalCount >= 0)
                    {
                        itemTypeStart = Mathf.Max(itemTypeStart, 0);
                    }
                    itemTypeEnd = itemTypeStart;
                    {
                        float offset = offsetCount * (elementSize + contentSpacing);
                        // The content moves by the skipped rows plus its old height, without the
                        // height when reverseDirection is set, and the bounds collapse to zero
                        // size so the steps below rebuild cells from here.
                        content.anchoredPosition -= new Vector2(0, offset + (reverseDirection ? 0 : size));
                        contentBounds.center -= new Vector3(0, offset + size / 2, 0);
                        contentBounds.size = Vector3.zero;
                        changed = true;
                    }
                }

            }

            if (viewBounds.min.y > contentBounds.max.y)
            {
                if (itemTypeEnd > itemTypeStart)
                {
                    // item is at down side of view, move it to up side.
                    float size = contentBounds.size.y;
                    float elementSize = (size - contentSpacing * (CurrentLines - 1)) / CurrentLines;
                    ReturnToTempPool(false, itemTypeEnd - itemTypeStart);
                    itemTypeEnd = itemTypeStart;
                    // Mirror of the case above for content that has scrolled wholly below the
                    // view.
                    int offsetCount = Mathf.FloorToInt((viewBounds.min.y - contentBounds.max.y) / (elementSize + contentSpacing));

                    // Limits the jump so the start index cannot go below zero.
                    if (totalCount >= 0 && itemTypeStart - offsetCount * contentConstraintCount < 0)
                    {
                        offsetCount = Mathf.FloorToInt(itemTypeStart / (float)contentConstraintCount);
                    }
                    itemTypeStart -= offsetCount * contentConstraintCount;
                    if (totalCount >= 0)
                    {
                        itemTypeStart = Mathf.Max(itemTypeStart, 0);
                    }
                    itemTypeEnd = itemTypeStart;
                    {
                        float offset = offsetCount * (elementSize + contentSpacing);
                        content.anchoredPosition += new Vector2(0, offset + (reverseDirection ? size : 0));
                        contentBounds.center += new Vector3(0, offset + size / 2, 0);
                        contentBounds.size = Vector3.zero;
                        changed = true;
                    }
                }
            }

            // offset is to avoid some strange review effect when using Free Form
            if (viewBounds.min.y > contentBounds.min.y + threshold + m_ContentBottomPadding)
            {
                // Removes cells from the end while the view's bottom stays above the content's
                // bottom by more than threshold plus padding; stops when a removal returns zero
                // size.
                float size = DeleteItemAtEnd();
                float totalSize = size;
                while (size > 0 && viewBounds.min.y > contentBounds.min.y + threshold + m_ContentBottomPadding + totalSize)
                {
                    size = DeleteItemAtEnd();
                    totalSize += size;
                }
                if (totalSize > 0)
                {
                    changed = true;
                }
            }

            if (viewBounds.max.y < contentBounds.max.y - threshold - m_ContentTopPadding)
            {
                // Same trimming at the start, against the top padding.
                float size = DeleteItemAtStart();
                float totalSize = size;
                while (size > 0 && viewBounds.max.y < contentBounds.max.y - threshold - m_ContentTopPadding - totalSize)
                {
                    size = DeleteItemAtStart();
                    totalSize += size;
                }
                if (totalSize > 0)
                {
                    changed = true;
                }
            }
            if (viewBounds.min.y < contentBounds.min.y + m_ContentBottomPadding)
            {
                // Adds cells at the end until the view's bottom is covered or no more cells can be
                // made.
                float size = NewItemAtEnd(true);
                float totalSize = size;
                while (size > 0 && (viewBounds.min.y < contentBounds.min.y + m_ContentBottomPadding - totalSize))
                {
                    size = NewItemAtEnd(true);
                    totalSize += size;
                }

                if (totalSize > 0)
                {
                    changed = true;
                }
            }

            if (viewBounds.max.y > contentBounds.max.y - m_ContentTopPadding)
            {
                // Adds cells at the start until the view's top is covered or no more cells can be
                // made.
                float size = NewItemAtStart(true);
                float totalSize = size;
                while (size > 0 && (viewBounds.max.y > contentBounds.max.y - m_ContentTopPadding + totalSize))
                {
                    size = NewItemAtStart(true);
                    totalSize += size;
                }
                if (totalSize > 0)
                {
                    changed = true;
                }
            }
            if (changed)
            {
                // Cells parked in the temp pool during this pass are cleared only after all steps
                // have run.
                ClearTempPool();
            }
            return changed;
        }
    }
}
