/*
 * Command that loads a timeline prefab from "Prefab/Timeline/" plus the given path, installs it as
 * the main timeline, and waits for that timeline to stop. The first run starts an asynchronous
 * pool load. Its callback stores the GameObject, replaces the main timeline and fires
 * CreateTimeline. OnExecute sets m_timelineStoped when a TimelineStoped event carries that same
 * object, and the next run then returns true. The timer advances only while no object has loaded,
 * so the 2-second limit covers loading and not playback. The constructor subscribes to the event
 * and release unsubscribes.
 */
using UnityEngine;
namespace GLib.Common
{
    public class HandleCommandSetTimeline : IHandleCommand, IEventExecuteSink, IEventSink

    {
        private string m_path;
        private int m_backTime;
        private bool m_isEnd = false;
        private float m_fOverWaittingTime;
        private float m_fOverTime = 2f;
        bool isReadyCreated = false;


        GameObject m_mainObj = null;
        bool m_timelineStoped = false;

        public HandleCommandSetTimeline(SHandleCommand_SetTimeline data)
        {
            m_path = data.Path;
            m_backTime = data.BackTime;
            GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)UI_Files.TimelineStoped, (byte)EventSrcType.S_Local, 0, "timeline播放完毕");
        }

        public virtual EHandleCommandType GetTypeEX()
        {
            return EHandleCommandType.SetTimeline;
        }
        public virtual CommandsType GetCommandType()
        {
            return CommandsType.Default;
        }

        public void release()
        {
            m_isEnd = false;
            m_fOverWaittingTime = 0;
            isReadyCreated = false;

            m_mainObj = null;
            m_timelineStoped = false;
            GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)UI_Files.TimelineStoped, (byte)EventSrcType.S_Local, 0);
        }

        public bool run()
        {
            if (m_mainObj == null)
            {
                // Time accumulates only while the asset is still missing; once the callback sets
                // m_mainObj, the timer stops growing.
                m_fOverWaittingTime += Time.deltaTime;
            }
            if (m_fOverWaittingTime >= m_fOverTime)
            {
                m_isEnd = true;
                return false;
            }
            // isReadyCreated guards the request so that repeated polls do not start a second load.
            if (!isReadyCreated)
            {
                isReadyCreated = true;
                // Example: a path of "Intro" becomes "Prefab/Timeline/Intro".
                string paths = string.Format("{0}{1}", "Prefab/Timeline/", m_path);
                
                // The current main timeline is removed before the load is requested.
                GlobalGame.Instance.TimelineClient.DestroyMainTimeline(false);
                TRACE.TraceLn("===timeline,准备创建");
                MonoBehaviourEX<GSpawnPool>.Instance.GetItemAsync(paths, delegate (int key, int reqID, string path, GameObject asset)
                {
                    m_mainObj = asset;
                    asset.SetActive(true);

                    // The main timeline is removed again when the asset arrives, so any timeline
                    // installed while the load was pending is also removed before this one is set.
                    GlobalGame.Instance.TimelineClient.DestroyMainTimeline(false);
                    GlobalGame.Instance.TimelineClient.SetMainTimeline(asset);
                    opcode_timelineDef cmd = new opcode_timelineDef();
                    cmd.Path = paths;
                    TRACE.TraceLn("===timeline,发送创建事件");
                    // The CreateTimeline event carries the full prefab path in an
                    // opcode_timelineDef.
                    GHelp.FireExecute((int)UI_Files.CreateTimeline, (byte)EventSrcType.S_Local, 0, cmd);
                });
            }
            if (m_timelineStoped)
            {
                return true;
            }
            return false;
        }

        private void timelinePlayOver(GameObject obj)
        {

        }
        
        public void update()
        {
        }
        public bool finish()
        {
            return m_isEnd;
        }
        public void OnPause()
        {
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort)UI_Files.TimelineStoped:
                    // This is a reference comparison, so only the stop event for the object this
                    // command loaded counts; a null context matches only while nothing has loaded.
                    if (m_mainObj == pContext as GameObject)
                    {
                        m_timelineStoped = true;
                    }
                    break;
                default:
                    break;
            }
        }

    }
}
