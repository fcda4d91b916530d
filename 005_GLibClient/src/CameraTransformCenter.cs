/*
 * Loads the "DefaultTransform" table of position, rotation and scale strings keyed by Id. It can
 * either return an entry or turn one into a hero move event. GetHeroMoveInfoByID converts the
 * stored position and rotation strings to vectors with GHelp.StringToVec3 and fires EventHeroMove
 * for the player, leaving the move to subscribers of that event. Release clears and nulls the
 * dictionary, after which neither lookup may be called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GLib.Common;
using GLib.Scripts;

namespace GLib.Client
{
    public class CameraTransformCenter : ISchemeNode, ICameraTransformCenter
    {
        const string MAP_INFO = "DefaultTransform";
        private Dictionary<int, CameraTransformDef> m_InfoByID;
        public string SchemeName
        {
            get;
            set;
        }
        public EMSchemeState SchemeLoadState
        {
            get;
            set;
        }

        /// <summary>
        /// 加载进度
        /// </summary>
        public float Progress { get; set; }

        public CameraTransformCenter()
        {
            m_InfoByID = new Dictionary<int, CameraTransformDef>();
        }

        ~CameraTransformCenter()
        {

        }
        public bool Create()
        {
            if (!LoadScheme())
            {
                return false;
            }
            return true;
        }
        public bool LoadScheme()
        {
            string fileName = MAP_INFO;
            bool bResult = ScpReader.LoadScheme(fileName, OnSchemeLoad_MainEvent, null);
            if (!bResult)
            {
                TRACE.ErrorLn("加载配置文件失败。文件名 = " + fileName);
                return false;
            }
            return true;
        }
        public bool OnSchemeLoad_MainEvent(string szFileName, ScpReader pCSVReader, object pData)
        {
            if (pCSVReader == null)
            {
                return false;
            }
            int I32RecordCount = pCSVReader.GetRecordCount();
            for (int r = 0; r < I32RecordCount; r++)
            {
                // Columns are Id, Pos, Rorate and Scale, in that order; the three transform values
                // stay as raw strings until they are used.
                int iSchemeCol = 0;
                CameraTransformDef pNode = new CameraTransformDef();
                pNode.Id = pCSVReader.GetInt(r, iSchemeCol++, 0);
                pNode.Pos = pCSVReader.GetString(r, iSchemeCol++, "", true);
                pNode.Rorate = pCSVReader.GetString(r, iSchemeCol++, "", true);
                pNode.Scale = pCSVReader.GetString(r, iSchemeCol++, "", true);
                // A repeated Id makes Dictionary.Add throw ArgumentException.
                m_InfoByID.Add(pNode.Id, pNode);
            }
            return true;
        }

        public void Release()
        {
            m_InfoByID.Clear();
            m_InfoByID = null;
        }

        public CameraTransformDef GetCameraTransformInfoByID(int tID)
        {
            CameraTransformDef pInfo = null;
            m_InfoByID.TryGetValue(tID, out pInfo);
            return pInfo;
        }
        /// <summary>
        /// Although this returns nothing, it delivers its result as an event. An unknown Id does
        /// nothing; otherwise the event carries the target position and Euler angles.
        /// </summary>
        public void GetHeroMoveInfoByID( int tID)
        {
            CameraTransformDef pInfo = null;
            m_InfoByID.TryGetValue(tID, out pInfo);
            if (pInfo==null)
            {
                return;
            }
            SEventHeroMove eventHeroMove = new SEventHeroMove();
            // Only Pos and Rorate feed the event; Scale is not used here.
            eventHeroMove.vTragetPos = GHelp.StringToVec3(pInfo.Pos);
            eventHeroMove.vTragetEul = GHelp.StringToVec3(pInfo.Rorate);
            GHelp.FireExecute((ushort)EVENTID.EventHeroMove, (byte)ENTITY_TYPE.TYPE_PLAYER, 0, eventHeroMove);
        }
    }
}
