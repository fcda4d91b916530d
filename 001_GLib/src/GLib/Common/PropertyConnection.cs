/*
 * Holds one listener registration: the property index being watched, the last value seen, the
 * callback, and the owning list; PropertyConnectionList compares and updates m_nLast on each
 * update event.
 */
namespace GLib.Common
{
    // 每个属性可能有多个关心它的监听器列表
    public class PropertyConnection
    {
        public uint m_nIndex = 0;		// 属性ID
        public int m_nLast = 0;			// 上一次属性值
        public PropertyChangedFunctor m_pFunctor = null;	// 注册的委托
        public PropertyConnectionList m_pConList = null;		// PropertyConnectionList指针

        public PropertyConnection(uint nIdx, int nLast, PropertyChangedFunctor pFunc, PropertyConnectionList pConlist)
        {
            m_nIndex = (nIdx);
            m_nLast = (nLast);
            m_pFunctor = (pFunc);
            m_pConList = (pConlist);
        }
    }
}
