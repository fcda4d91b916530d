/*
 * Drives an answer-card step around a cube. Init shows the cube and fires
 * ANSWER_CARDS_TO_POSITION. Enabling the collider fires ANSWER_CARDS_SHWOW, moves the camera and
 * loads a gold or silver material onto the cube according to GHelp.GetQiBanAligneds. An
 * ANSWERCAR_ALING_START event whose context equals the stored task id ends the step. Release hides
 * the cube, fires ANSWERCAR_ALING_END and closes the scores window.
 */
using System;
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{
    public class QiaQin : OperateBase
    {
        public GameObject Cube;

        private int id;

        public override void Init(TaskInfo info)
        {
            base.Init(info);
            Cube.SetActive(true);
            id = info.Id;
            GHelp.FireExecute(ConstDefineGM3D.ANSWER_CARDS_TO_POSITION, EVENT_SUBSCIBE_MODE.EVENT_SCRIPT, 0, "");
        }

        public override void OpenCollider(bool isEnable = true)
        {
            base.OpenCollider(isEnable);
            if (isEnable)
            {
                GHelp.FireExecute(ConstDefineGM3D.ANSWER_CARDS_SHWOW, EVENT_SUBSCIBE_MODE.EVENT_SCRIPT);
                GHelp.SetCamera(6, 1, true, null, 5f);

                // Values 1 and 2 each pick one material; any other value loads nothing, so the
                // cube keeps its current material.
                int index = GHelp.GetQiBanAligneds();//2银盒 1金盒
                if(1 == index)
                {
                    LoadButtomMaterial("Mat_QiBan_S17_Gold_Gold");
                    
                }
                if(2 == index)
                {
                    LoadButtomMaterial("Mat_QiBan_S17_silver_silver");
                    
                }
            }
        }

        public override void OperateEnd(bool isSuccess)
        {
            base.OperateEnd(isSuccess);
            Cube.SetActive(false);
        }

        public override void SubEvent()
        {
            base.SubEvent();
            GlobalGame.Instance.EventEngine.Subscibe(this, ConstDefineGM3D.ANSWERCAR_ALING_START, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE);
        }

        public override void UnSubEvent()
        {
            base.UnSubEvent();
            GlobalGame.Instance.EventEngine.UnSubscibe(this, ConstDefineGM3D.ANSWERCAR_ALING_START, EVENT_SUBSCIBE_MODE.EVENT_POSTMESSAGE);
        }


        public override void Release()
        {
            base.Release();
            Cube.SetActive(false);
            // Release fires this end event and closes the scores window even when the step never
            // completed.
            GHelp.FireExecute(ConstDefineGM3D.ANSWERCAR_ALING_END, EVENT_SUBSCIBE_MODE.EVENT_SCRIPT);
            GHelp.CLOSEScoresWindow(null);
        }


        public override void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            base.OnExecute(wEventID, bSrcType, dwSrcID, pContext);
            switch (wEventID)
            {
                case ConstDefineGM3D.ANSWERCAR_ALING_START:
                    // An id of 0 never ends the step here, and a non-int context throws on the
                    // cast.
                    if (id == (int)pContext && id != 0)
                    {
                        OperateEnd(true);
                    }
                    break;
            }
        }




        /// <summary>
        /// Builds the path as ConstPath.SYSSTEM_MATERIALS followed directly by the name and loads
        /// it onto the cube's MeshRenderer. Here the name is not passed to GHelp.SetDaMoQiBan.
        /// </summary>
        private void LoadButtomMaterial(string name)
        {
            string[] textures = name.Split('_');
            string path = ConstPath.SYSSTEM_MATERIALS;
            path += name;
            GHelp.LoadMaterial(path, Cube.GetComponent<MeshRenderer>());

        }
    }
}
