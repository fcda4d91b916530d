/*
 * Holds an entity's class as one flag word: the class code sits in the low 8 bits and bit 0x10000
 * marks creatures. Each Is method masks the word to answer one kind test.
 */
using GLib.Common;

namespace GLib.Client.Entity
{
    public class CEntityClass : IEntityClass
    {
        public CEntityClass()
        {
            m_dwFlag = 0U;
        }

        public void Restore()
        {
            m_dwFlag = 0U;
        }

        /// <summary>
        /// Codes 1 and 2, the values IsPerson and IsMonster test, also get the creature bit. For
        /// example, SetClass(2) stores 0x10002, so IsMonster, IsCreature and Class()==2 all hold,
        /// while SetClass(4) stores 4 and IsCreature is false.
        /// </summary>
        public void SetClass(uint dwClass)
        {
            m_dwFlag = dwClass;
            if (dwClass == 1 || dwClass == 2)
            {
                m_dwFlag |= 0x10000;
            }
        }

        public bool IsPerson()
        {
            return ((m_dwFlag & 255U) == 1) ? true : false;
        }

        public bool IsMonster()
        {
            return ((m_dwFlag & 255U) == 2) ? true : false;
        }

        public bool IsCreature()
        {
            return ((m_dwFlag & 0x10000) == 0x10000) ? true : false;
        }

        public bool IsBox()
        {
            return ((m_dwFlag & 255U) == 4) ? true : false;
        }

        public bool IsTank()
        {
            return ((m_dwFlag & 255U) == 0x10) ? true : false;
        }

        public bool IsTrap()
        {
            return ((m_dwFlag & 255U) == 8) ? true : false;
        }

        public uint Class()
        {
            return m_dwFlag & 255;
        }

        /// <summary>
        /// 类型标识
        /// </summary>
        private uint m_dwFlag;
    }
}
