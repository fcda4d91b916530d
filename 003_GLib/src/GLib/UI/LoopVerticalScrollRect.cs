/*
 * Adapts the looping scroll rect base to vertical scrolling. It maps the base class's size,
 * dimension and vector hooks onto the y axis. In UpdateItems it adds or removes items at either
 * end of the content as the viewport edges cross the content edges. Awake fixes the scroll
 * direction before calling Init, and it logs an error when the content has a GridLayoutGroup that
 * is not constrained by column count.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GLib.UI
{
    [AddComponentMenu("UI/Loop Vertical Scroll Rect", 51)]
    [DisallowMultipleComponent]
    public class LoopVerticalScrollRect : LoopScrollRect
    {
        /// <summary>
        /// Gives the size of one step along y: the spacing plus the grid cell height when a grid
        /// layout is present. For example, spacing 10 and cell height 100 give 110; with no grid,
        /// only the spacing is returned.
        /// </summary>
        protected override float GetSize()
        {
            float size = contentSpacing;
            if (m_GridLayout != null)
            {
                size += m_GridLayout.cellSize.y;
            }
            return size;
        }

        protected override float GetDimension(Vector2 vector)
        {
            return vector.y;
        }

        protected override Vector2 GetVector(float value)
        {
            return new Vector2(0, value);
        }

        protected override void Awake()
        {
            base.Awake();

            vertical = true;
            horizontal = false;
            // The direction fields are set before Init runs.
            directionSign = -1;
            Init();

            GridLayoutGroup layout = content.GetComponent<GridLayoutGroup>();
            // Only the FixedColumnCount constraint is accepted; any other constraint is logged as
            // an error, but Awake still completes.
            if (layout != null && layout.constraint != GridLayoutGroup.Constraint.FixedColumnCount)
            {
                Debug.LogError("[LoopHorizontalScrollRect] unsupported GridLayoutGroup constraint");
            }
        }

        protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds)
        {
            bool changed = false;
            // The one-unit margin adds an item at the end once the bottom of the view comes within
            // one unit of the bottom of the content.
            if (viewBounds.min.y < contentBounds.min.y + 1)
            {
                float size = NewItemAtEnd();
                if (size > 0)
                {
                    // The threshold grows to 110% of the largest item added so far; an item of 200
                    // makes it 220. The view must then pass the content edge by more than that
                    // before an item is deleted, so a freshly added item is not removed on the
                    // next update.
                    if (threshold < size)
                    {
                        threshold = size * 1.1f;
                    }
                    changed = true;
                }
            }
            else if (viewBounds.min.y > contentBounds.min.y + threshold)
            {
                // The end item is removed only when the bottom of the view sits more than the
                // threshold above the bottom of the content; a returned size of 0 counts as no
                // change.
                float size = DeleteItemAtEnd();
                if (size > 0)
                {
                    changed = true;
                }
            }

            // The top edge mirrors the bottom checks, adding or removing items at the start of the
            // content.
            if (viewBounds.max.y > contentBounds.max.y - 1)
            {
                float size = NewItemAtStart();
                if (size > 0)
                {
                    if (threshold < size)
                    {
                        threshold = size * 1.1f;
                    }
                    changed = true;
                }
            }
            else if (viewBounds.max.y < contentBounds.max.y - threshold)
            {
                float size = DeleteItemAtStart();
                if (size > 0)
                {
                    changed = true;
                }
            }
            // True when an item was added or removed in either pass.
            return changed;
        }
    }
}
