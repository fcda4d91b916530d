/*
 * Keeps the renderers and nested canvases of a UI effect drawn above the canvas that contains
 * them. Awake records each child's authored sorting order once. When the enclosing canvas's order
 * differs from the last one applied, each cached renderer and child canvas is set to that order
 * plus its authored value plus one. The update runs on enable, on reparenting, and when a window
 * calls OrderInLayerChange through IOrderInLayerListener.
 */
using UnityEngine;
using GLib.Common;

public class UIEffectHandler : MonoBehaviour ,IOrderInLayerListener
{
    private int m_CurrentBaseSortingOrder = int.MinValue;

    private Renderer[] m_Renderers;
    private int[] m_OriginRendererSortingOrders;

    private Canvas[] m_ChildCanvas;
    private int[] m_ChildCanvasSortingOrders;

    void Awake()
    {
        // Inactive children are included so effects switched on later already have their authored
        // order recorded.
        m_Renderers = GetComponentsInChildren<Renderer>(true);
        m_OriginRendererSortingOrders = new int[m_Renderers.Length];
        for(int i=0;i<m_Renderers.Length;i++)
        {
            m_OriginRendererSortingOrders[i] = m_Renderers[i].sortingOrder;
        }


        m_ChildCanvas = GetComponentsInChildren<Canvas>(true);
        m_ChildCanvasSortingOrders = new int[m_ChildCanvas.Length];
        for (int i = 0; i < m_ChildCanvas.Length; i++)
        {
            m_ChildCanvasSortingOrders[i] = m_ChildCanvas[i].sortingOrder;
        }
    }

    void OnEnable()
    {
        UpdateSortingOrder();
    }

    void OnTransformParentChanged()
    {
        OrderInLayerChange();
    }

    public void OrderInLayerChange()
    {
        // A window can reach this listener on an inactive object whose Awake has not run yet; the
        // caches are still null then, so the call does nothing.
        if(null != m_Renderers)
        {
            UpdateSortingOrder();
        }
    }

    private void UpdateSortingOrder()
    {
        var ParentCanvas = GetComponentInParent<Canvas>(); 
        // Only runs when the parent order changes. Example: parent 100 and a renderer authored at
        // 2 gives 103. The base starts below any valid order, so the first call always updates.
        if(null != ParentCanvas && ParentCanvas.sortingOrder != m_CurrentBaseSortingOrder)
        {
            m_CurrentBaseSortingOrder = ParentCanvas.sortingOrder;

            for (int i = 0; i < m_Renderers.Length; i++)
            {
                m_Renderers[i].sortingOrder = ParentCanvas.sortingOrder + m_OriginRendererSortingOrders[i] + 1;
            }

            for(int i=0;i<m_ChildCanvas.Length;i++)
            {
                m_ChildCanvas[i].sortingOrder = ParentCanvas.sortingOrder + m_ChildCanvasSortingOrders[i] + 1;
            }
        }
    }
}
