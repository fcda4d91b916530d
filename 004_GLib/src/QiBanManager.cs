/*
 * Keeps a map from task ID to a board object carrying a P3dPaintableTexture and routes events to
 * the board of the current task. GaChangePaintableTexture registers a board under dwSrcID and
 * makes that ID current. The clean-all, step-back, step-next and texture-URL events then act on
 * the current board, so registration must come first. GaExit clears every board and resets the
 * current ID to zero, which the other handlers treat as no task.
 */
using GLib;
using GLib.Common;
using PaintIn3D;
using System.Collections.Generic;
using UnityEngine;

public class QiBanManager : MonoBehaviour, IEventExecuteSink
{
    /// <summary>
    /// Created in Start after the subscriptions. The first object registered for an ID stays mapped
    /// until Clear.
    /// </summary>
    Dictionary<int, GameObject> m_PaintableTextures;
    int curTaskID;
    void Start()
    {
        
        GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GaChangePaintableTexture, (byte)EMEngineEvent.EE_LuaEvent, 0);
        GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GaChangePaintableCleanAll, (byte)EMEngineEvent.EE_LuaEvent, 0);
        GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GaExit, (byte)EMEngineEvent.EE_GameEvent, 0);//教学回顾清空
        GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GaQipanStepBack, (byte)EMEngineEvent.EE_GameEvent, 0);
        GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GaQipanStepNext, (byte)EMEngineEvent.EE_GameEvent, 0);
        GlobalGame.Instance.EventEngine.Subscibe(this, (ushort)GameEvent.GaChangePaintableTextureURL, (byte)EMEngineEvent.EE_LuaEvent, 0);
        m_PaintableTextures = new Dictionary<int, GameObject>();
    }
    private void OnDestroy()
    {
        GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GaChangePaintableTexture, (byte)EMEngineEvent.EE_LuaEvent, 0);
        GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GaChangePaintableCleanAll, (byte)EMEngineEvent.EE_LuaEvent, 0);
        GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GaExit, (byte)EMEngineEvent.EE_GameEvent, 0);
        GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GaQipanStepBack, (byte)EMEngineEvent.EE_GameEvent, 0);
        GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GaQipanStepNext, (byte)EMEngineEvent.EE_GameEvent, 0);
        GlobalGame.Instance.EventEngine.UnSubscibe(this, (ushort)GameEvent.GaChangePaintableTextureURL, (byte)EMEngineEvent.EE_LuaEvent, 0);
    }
    public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
    {
        if (wEventID == (ushort)GameEvent.GaChangePaintableTexture)
        {
            // curTaskID changes even when pContext is null, so later events target that ID whether
            // or not a board exists for it.
            curTaskID = (int)dwSrcID;
            // The cast lets null through but throws for a context that is not a GameObject. A
            // repeated ID keeps the first board and only clears it; the newly sent object is
            // ignored.
            if ((GameObject)pContext != null)
            {
                if (!m_PaintableTextures.ContainsKey(curTaskID))
                {
                    m_PaintableTextures.Add(curTaskID, (GameObject)pContext);
                }
                else
                {
                    m_PaintableTextures[curTaskID].GetComponent<P3dPaintableTexture>().Clear();
                }
            }
        }
        else if (wEventID == (ushort)GameEvent.GaChangePaintableCleanAll)
        {
            if (curTaskID == 0)
            {
                return;
            }
            // Throws if curTaskID was set by an event whose board was never registered.
            m_PaintableTextures[curTaskID].GetComponent<P3dPaintableTexture>().Clear();
        }
        else if (wEventID == (ushort)GameEvent.GaQipanStepBack)
        {
            if (curTaskID == 0)
            {
                return;
            }
            // Step back and step next map to the paint component's Undo and Redo on the current
            // board, using the same lookup as clean-all.
            m_PaintableTextures[curTaskID].GetComponent<P3dPaintableTexture>().Undo();
        }
        else if (wEventID == (ushort)GameEvent.GaQipanStepNext)
        {
            if (curTaskID == 0)
            {
                return;
            }
            m_PaintableTextures[curTaskID].GetComponent<P3dPaintableTexture>().Redo();
        }
        else if (wEventID == (ushort)GameEvent.GaExit)
        {
            Clear();
        }
        else if (wEventID == (ushort)GameEvent.GaChangePaintableTextureURL)
        {
            // The context must be a string naming a texture under the QiBan texture folder; it is
            // not checked against zero or missing tasks.
            LoadMaterial((string)pContext);
        }
        
    }
    /// <summary>
    /// The load is asynchronous, and the callback reads curTaskID when it runs. If the current task
    /// changes before the load completes, the texture goes to the new task's board. The texture is
    /// assigned before Clear is called on that same board.
    /// </summary>
    public void LoadMaterial(string name)
    {
        string address = "Prefab/Texture/QiBanTexture/" + name;
        Texture texture = null;
        GResources.LoadAsync<Texture>(address, (path, asset) => {
            texture = asset;
            m_PaintableTextures[curTaskID].GetComponent<P3dPaintableTexture>().Texture = texture;
            m_PaintableTextures[curTaskID].GetComponent<P3dPaintableTexture>().Clear();
        }, RunnablePriority.Important, true);
    }
    public void Clear()
    {
         // Every board is cleared before the map is emptied; curTaskID is reset to no task.
         foreach (KeyValuePair<int, GameObject> a in m_PaintableTextures)
        {
            // Boards without the paint component are skipped, and only their key is logged.
            P3dPaintableTexture texture = a.Value.GetComponent<P3dPaintableTexture>();
            if (texture != null)
            {
                texture.Clear();
            }
            else
            {
                Debug.Log(a.Key);
            }
        }
        m_PaintableTextures.Clear();
        curTaskID = 0;
    }
}
