/*
 * Stores a creature's height, a runtime scale and a list of appearance configs, and sends part
 * attach and detach commands to the config whose envType matches the command. Height is read back
 * as the stored height times the scale, so SetScale changes the reported height without touching
 * the serialized value. Copy takes another instance's height and appearance list, and Release
 * calls Release on each appearance controller.
 */
using GLib.Common;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace GLib.Render
{
    [Serializable]
    public class CreatureProperty : MonoBehaviour
    {
        [SerializeField]
        [FormerlySerializedAs("CreatureHeightInMeters")]
        private float m_CreatureHeightInMeters = 2.0f;
        /// <summary>
        /// Not serialized, so it starts at 1 on every load and the height reads as stored until
        /// SetScale runs.
        /// </summary>
        private float m_Scale = 1.0f;

        //当前部件控制器句柄
        public List<AppearanceConfig> m_appearances;

        public float CreatureHeightInMeters
        {
            get
            {
                // Example: a stored height of 2.0 with a scale of 0.5 reads as 1.0.
                return m_CreatureHeightInMeters * m_Scale;
            }
            set
            {
                // Stores the raw value, so a read right after setting returns the value times the
                // current scale.
                m_CreatureHeightInMeters = value;
            }
        }

        /// <summary>
        /// 还原状态
        /// </summary>
        public virtual void Restore()
        {

        }

        /// <summary>
        /// 拷贝属性
        /// </summary>
        /// <param name="dst"></param>
        public void Copy(CreatureProperty dst)
        {
            if(null == dst)
            {
                return;
            }

            // Reads dst's scaled height and stores it raw here. Example: dst stores 2 with scale
            // 1.5, so 3 is stored here, and with a local scale of 2 it reads back as 6.
            CreatureHeightInMeters = dst.CreatureHeightInMeters;

            // A null or empty list on dst keeps the current list.
            if (dst.m_appearances != null && dst.m_appearances.Count > 0)
            {
                // The list reference is shared with dst, not copied, so later changes to it show
                // on both creatures.
                m_appearances = dst.m_appearances;
            }
        }

        /// <summary>
        /// 设置缩放参数
        /// </summary>
        /// <param name="scale"></param>
        public void SetScale(float scale)
        {
            m_Scale = scale;
        }

        /// <summary>
        /// 增加部位
        /// </summary>
        /// <param name="install"></param>
        public void AddStevedorings(cmd_Stevedorings_install install)
        {
            // A null or empty list does nothing and logs nothing.
            if(m_appearances!=null && m_appearances.Count > 0)
            {
                bool bFind = false;
                foreach(var config in m_appearances)
                {
                    if(config.envType == install.appearance)
                    {
                        GameObject stevedorings = EntityFactory.Instance.getEntityGameObjectByID(install.EntityID);
                      
                        config.appearanceCtrl.AddStevedorings(stevedorings);
                        bFind = true;
                        // Only the first config with a matching envType gets the command.
                        break;
                    }
                }

                //没找到目标，打印
                if(!bFind)
                {
                    TRACE.ErrorLn("未找到目标部件");
                }
            }
        }

        public void RemoveStevedorings(cmd_Stevedorings_remove remove)
        {
            if (m_appearances != null && m_appearances.Count > 0)
            {
                bool bFind = false;
                foreach (var config in m_appearances)
                {
                    if (config.envType == remove.appearance)
                    {
                        GameObject stevedorings = EntityFactory.Instance.getEntityGameObjectByID(remove.EntityID);

                        // If the flag is false, the part is removed with no placement; otherwise
                        // pos, rot and scale go to the controller.
                        if (!remove.isRemvoeToTarget)
                        {
                            config.appearanceCtrl.RemoveStevedoringsTarget(stevedorings);
                        }
                        else
                        {
                            config.appearanceCtrl.RemoveStevedoringsTarget(stevedorings, remove.pos,remove.rot,remove.scale);
                        }
                        bFind = true;
                        break;
                    }
                }

                //没找到目标，打印
                if (!bFind)
                {
                    TRACE.ErrorLn("未找到目标部件");
                }
            }
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Release()
        {
            //清除虚拟列表里面的部件
            if (m_appearances!= null && m_appearances.Count > 0)
            {
                // The list is not cleared afterwards, so a later Release reaches the same
                // controllers again.
                foreach (var config in m_appearances)
                {
                    config.appearanceCtrl.Release();
                }
            }
        }
    }

}
