/*
 * Command that fires a CreateGuide event in one run call and returns true. The event carries a
 * UIGuideInfo built from the placement, image path and delay. The wait timer is never increased
 * here, so the timeout branch and a true finish stay unreached.
 */
using UnityEngine;
namespace GLib.Common
{
    public class HandleCommandUIGuide : IHandleCommand
    {
        private UIGuidePlaceType m_placeType;
        private string m_imgPath;
        private int m_delayTime;
        private bool m_isEnd = false;
        private float m_fOverWaittingTime;
        private float m_fOverTime = 2f;
        public HandleCommandUIGuide(SHandleCommand_UIGuide data)
        {
            m_placeType = data.PlaceType;
            m_imgPath = data.ImgPath;
            m_delayTime = data.DelayTime;
        }

        public virtual EHandleCommandType GetTypeEX()
        {
            return EHandleCommandType.UIGuide;
        }
        public virtual CommandsType GetCommandType()
        {
            return CommandsType.Default;
        }

        public void release()
        {
            m_isEnd = false;
            m_fOverWaittingTime = 0;
        }

        public bool run()
        {
            if (m_fOverWaittingTime >= m_fOverTime)
            {
                m_isEnd = true;
                return false;
            }
            UIGuideInfo uIGuideInfo = new UIGuideInfo();
            uIGuideInfo.PlaceType = m_placeType;
            uIGuideInfo.ImgPath = m_imgPath;
            uIGuideInfo.DelayTime = m_delayTime;

            // Every guide created here is marked as belonging to the player's own hero and as a
            // create request.
            uIGuideInfo.wModel = WindowModel.IsSelfHero;
            uIGuideInfo.aCommandState = AsyncCommandState.CreateCommmand;
            GHelp.FireExecute((int)UI_Files.CreateGuide, (byte)EventSrcType.S_Local, 0, uIGuideInfo);

            return true;
        }

        public bool finish()
        {
            return m_isEnd;
        }
        

        public void update()
        {

        }

        public void OnPause()
        {
        }
    }
}
