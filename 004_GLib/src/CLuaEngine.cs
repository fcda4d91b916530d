/*
 * Connects C# game code to the Lua runtime. CLuaHelp is a static toolbox that scripts and C#
 * callers use to load and call Lua code, build Lua tables of UI references, pool lists, send
 * protobuf packets and look up entities. CToLua is the singleton component that owns the one
 * LuaState. Most CLuaHelp members reach that state or the Lua event engine through
 * MonoBehaviourEX<CToLua>.Instance, so they only work after CToLua's startup coroutines have run.
 * Startup is a chain: Start creates the LuaState, RegEventAsync waits for the game's event engine
 * and builds the CLuaEventEngine, and CheckUIManager waits for the UI manager before requiring
 * Common.MainLua.
 */
using GLib.Common;
using GLib;
using LuaInterface;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using game.common;
using Game.Entity;
using SimpleJSON;
using GLib.Render;
using Google.Protobuf;

/// <summary>
/// Static helpers exposed to Lua. Most of them are thin forwards to game singletons such as
/// GlobalGame.Instance, GHelp and MonoBehaviourEX&lt;T&gt;.Instance, and they do no checking of
/// their own.
/// </summary>
public static class CLuaHelp
{
    /// <summary>
    /// Runs a Lua script in the global state, either through Require or through DoFile depending on
    /// isRepuire. It silently does nothing while CToLua or its LuaState is missing.
    /// </summary>
    public static void LoadFile(string path, bool isRepuire = false)
    {
        if(!MonoBehaviourEX<CToLua>.Instance || null == MonoBehaviourEX<CToLua>.Instance.GlobalLua)
        {
            return;
        }
        // The path is recorded only after the guard passes, so LoadFileData lists only loads that
        // were attempted against a live state. Loading the same path twice adds it twice.
        LoadFileData.Add(path);
        if (isRepuire)
        {
            MonoBehaviourEX<CToLua>.Instance.GlobalLua.Require(path);            
        }
        else
            MonoBehaviourEX<CToLua>.Instance.GlobalLua.DoFile(path);
    }

    /// <summary>
    /// Has no guard, so it requires the CToLua instance and its Lua state to exist.
    /// </summary>
    public static void DoString(string func)
    {
        MonoBehaviourEX<CToLua>.Instance.GlobalLua.DoString(func);
    }

    /// <summary>
    /// Looks up a global Lua function by name and calls it, then disposes the handle. A missing
    /// function throws LuaException rather than returning.
    /// </summary>
    public static void GetFunction(string funcName, params object[] data)
    {
        if (!MonoBehaviourEX<CToLua>.Instance || null == MonoBehaviourEX<CToLua>.Instance.GlobalLua)
        {
            return;
        }
        LuaFunction func = MonoBehaviourEX<CToLua>.Instance.GlobalLua.GetFunction(funcName, true);
		if(func == null)
		{
			throw new LuaException(string.Format("CLuaHelp GetFunction error= '{0}'", funcName));
		}
	    // When C# code calls with no extra arguments, params still passes an empty array, so this
	    // protected-call branch runs with zero pushes. data is null only when a caller passes null
	    // explicitly, and only that case takes the plain Call path.
	    if(data != null)
	    {
            // Arguments are pushed in array order between BeginPCall and PCall. For example,
            // GetFunction("f", 1, "a") becomes the Lua call f(1, "a").
            func.BeginPCall();
            for (int i = 0; i < data.Length; ++i)
                func.Push(data[i]);
		    func.PCall();
		    func.EndPCall();
	    }else
	    {
	       func.Call(); 
	    }
		func.Dispose ();
	}

    public delegate void LuaLoadTextFinish(string path, TextAsset r);

    /// <summary>
    /// Shared, append-only record of every path passed to LoadFile while the Lua state existed.
    /// Nothing in this class reads or clears it.
    /// </summary>
    public static List<string> LoadFileData = new List<string>();

    // Create Param for Lua
    public static LuaTable FillLuaList(Text[] Labels, Image[] Images, Button[] Buttons, Toggle[] Toggles, ScrollRect[] ScrollRects,
       GameObject[] Objects, ResourceRef[] RefS, SComponentEx[] ComExS, Material[] MateS, SParamEx[] ParamS = null)
    {
        // FillLuaList returns null when the Lua state has not been created yet, so callers must
        // handle a null table.
        LuaState pState = MonoBehaviourEX<CToLua>.Instance.GlobalLua;
        if (null == pState)
        {
            return null;
        }
        var result = pState.CreateLuaTable();
        if (Labels != null)
        {
            LuaTable tClass = pState.CreateLuaTable();
            foreach (var tObj in Labels)
            {
                if (null == tObj || string.IsNullOrEmpty(tObj.name)) continue;
                tClass.SetValue(tObj.name, tObj);
            }
            result.SetTable("Labels", tClass);
        }
        if (Images != null)
        {
            LuaTable tClass = pState.CreateLuaTable();
            foreach (var tObj in Images)
            {
                if (null == tObj || string.IsNullOrEmpty(tObj.name)) continue;
                tClass.SetValue(tObj.name, tObj);
            }
            result.SetTable("Images", tClass);
        }
        if (Buttons != null)
        {
            LuaTable tClass = pState.CreateLuaTable();
            foreach (var tObj in Buttons)
            {
                if (null == tObj || string.IsNullOrEmpty(tObj.name)) continue;
                tClass.SetValue(tObj.name, tObj);
            }
            result.SetTable("Buttons", tClass);
        }
        if (Toggles != null)
        {
            LuaTable tClass = pState.CreateLuaTable();
            foreach (var tObj in Toggles)
            {
                if (null == tObj || string.IsNullOrEmpty(tObj.name)) continue;
                tClass.SetValue(tObj.name, tObj);
            }
            result.SetTable("Toggles", tClass);
        }
        if (ScrollRects != null)
        {
            LuaTable tClass = pState.CreateLuaTable();
            foreach (var tObj in ScrollRects)
            {
                if (null == tObj || string.IsNullOrEmpty(tObj.name)) continue;
                tClass.SetValue(tObj.name, tObj);
            }
            result.SetTable("ScrollRects", tClass);
        }

        if (Objects != null)
        {
            LuaTable tClass = pState.CreateLuaTable();
            foreach (var tObj in Objects)
            {
                if (null == tObj || string.IsNullOrEmpty(tObj.name)) continue;
				tClass.SetValue(tObj.name, tObj);
            }
            result.SetTable("Objects", tClass);
        }
        if (RefS != null)
        {
            LuaTable tClass = pState.CreateLuaTable();
            foreach (var tObj in RefS)
            {
                // ResourceRef entries are keyed by file name and not by object name. For example,
                // path "UI/Prefabs/Panel.prefab" gives the key "Panel.prefab".
                if (null == tObj || string.IsNullOrEmpty(tObj.path)) continue;
                string tName = Path.GetFileName(tObj.path);
                if(tName == null || string.IsNullOrEmpty(tName))
                {
                    // A path such as "UI/Prefabs/" has an empty file name. That aborts the whole
                    // table build with LuaException instead of skipping the entry.
                    throw new LuaException(string.Format("CLuaHelp FillLuaList error= '{0}'", tObj.path));
                }
                tClass.SetValue(tName, tObj);
            }
            result.SetTable("RefS", tClass);
        }
        if (ComExS != null)
        {
            LuaTable tClass = pState.CreateLuaTable();
            foreach (var tObj in ComExS)
            {
                // The key comes from the wrapped component's name, but the value stored is the
                // SComponentEx wrapper itself.
                if (null == tObj || null == tObj.objCom || string.IsNullOrEmpty(tObj.objCom.name)) continue;
                tClass.SetValue(tObj.objCom.name, tObj);
            }
            result.SetTable("ComExS", tClass);
        }
        if (MateS != null)
        {
            LuaTable tClass = pState.CreateLuaTable();
            foreach (var tObj in MateS)
            {
                if (null == tObj || string.IsNullOrEmpty(tObj.name)) continue;
                tClass.SetValue(tObj.name, tObj);
            }
            result.SetTable("MateS", tClass);
        }
        if (ParamS != null)
        {
            LuaTable tClass = pState.CreateLuaTable();
            foreach (var tObj in ParamS)
            {
                if (null == tObj) continue;
                // ParamS entries are keyed by strClass and store valueCom, not the SParamEx.
                tClass.SetValue(tObj.strClass, tObj.valueCom);
            }
            result.SetTable("ParamS", tClass);
        }
       return result;
    }

    /// <summary>
    /// Extension that creates an empty Lua table and hands back a reference to it. narr and nrec
    /// are array and hash size hints. The Lua stack is restored to its entry height on both success
    /// and failure, and on failure the exception is logged and null is returned.
    /// </summary>
    public static LuaTable CreateLuaTable(this LuaState luaState, int narr = 0, int nrec = 0)
    {
        LuaTable tBack = null;
        int top = luaState.LuaGetTop ();
        try
        {
            luaState.LuaCreateTable (narr, nrec);

            // CheckLuaTable takes a reference to the new table at the stack top, so the table
            // outlives the pop that follows.
            tBack = luaState.CheckLuaTable (-1);
            // 将tbl弹出栈，这样的话栈恢复到和操作之前的栈一样
            // LuaPop(1)将栈顶的1个元素弹出
            luaState.LuaPop (1);
            // The pop above already removes the table. This second reset forces the exact entry
            // height in case the calls above left anything else on the stack.
            luaState.LuaSetTop (top);
        }
        catch (System.Exception e)
        {
            // 异常时，强制恢复到进入函数前的栈状态
            luaState.LuaSetTop (top);
            Debug.LogException (e);
        }
        return tBack;
    }

    /// <summary>
    /// Sets luaTable[key] = obj for a UnityEngine.Object. Object resolves to UnityEngine.Object
    /// here because System is not imported, so Text, Image, Material and similar values bind to
    /// this overload and are pushed with Push.
    /// </summary>
    public static void SetValue(this LuaTable luaTable, string key, Object obj)
    {
        LuaState luaState = luaTable.GetLuaState ();

        // 保存当前栈顶位置。
        // 后面恢复栈基本是通过这个简单的方式来实现的：LuaSetTop(top)
        int top = luaState.LuaGetTop ();

        // 将tbl表的地址push到栈顶
        luaTable.Push ();

        // 依次将key，value放入栈，并调用lua_settable。
        luaState.Push (key);
        luaState.Push (obj);
        // After the table, key and value pushes, the table sits at index -3. LuaSetTable pops the
        // key and the value and leaves the table for the reset below.
        luaState.LuaSetTable (-3);

        // 将栈恢复到push(tbl)之前的状态，也就是将tbl也弹出去。
        luaState.LuaSetTop (top);
    }

    /// <summary>
    /// Same stack steps as the overload above, but a plain object goes through PushObject instead
    /// of Push. FillLuaList uses this path for the ParamS values.
    /// </summary>
    public static void SetValue(this LuaTable luaTable, string key, object obj)
    {
        LuaState luaState = luaTable.GetLuaState ();

        // 保存当前栈顶位置。
        // 后面恢复栈基本是通过这个简单的方式来实现的：LuaSetTop(top)
        int top = luaState.LuaGetTop ();

        // 将tbl表的地址push到栈顶
        luaTable.Push ();

        // 依次将key，value放入栈，并调用lua_settable。
        luaState.Push (key);
        luaState.PushObject (obj);
        luaState.LuaSetTable (-3);

        // 将栈恢复到push(tbl)之前的状态，也就是将tbl也弹出去。
        luaState.LuaSetTop (top);
    }

    // 注册交互事件
    public static void RegLuaInteractiveID(int eventID)
    {
        // Unlike the two event helpers below, this one returns quietly when CToLua is missing. It
        // still relies on the event engine that RegEventAsync creates.
        if(!MonoBehaviourEX<CToLua>.Instance)
        {
            return;
        }
        MonoBehaviourEX<CToLua>.Instance.GetLuaEventEngine.SetLuaInteractive(eventID);
    }

    // 设置全局事件处理器，方便lua Helper里的RegLaEvent调用
    public static void RegGlobalEvent(int dEvent, EMSOURCE_TYPE eType, string info)
    {
        // Has no guard, so it needs CToLua and its event engine. The event id is narrowed to
        // ushort and the source type to byte, so an id above 65535 wraps. For example, 65537
        // becomes 1.
        MonoBehaviourEX<CToLua>.Instance.GetLuaEventEngine.RegEvent((ushort)dEvent, (byte)eType, info);
    }

	public static void UnRegGlobalEvent(int dEvent, EMSOURCE_TYPE eType)
	{
		// Unregistering must use the same event id and source type as the matching RegGlobalEvent
		// call.
		MonoBehaviourEX<CToLua>.Instance.GetLuaEventEngine.UnRegEvent((ushort)dEvent, (byte)eType);
	}

	/// <summary>
	/// Hands func a pooled list of the requested element type. Types not listed here do nothing.
	/// The list should go back through LuaListRelease with the same type.
	/// </summary>
	public static void LuaListInit(System.Type t, LuaFunction func)
    {
        // A null func means nothing is taken from any pool.
        if(func != null)
        {
            if (t == typeof(Vector3))
            {
                func.Call<List<Vector3>>(ListPool<Vector3>.Get()); 
            }
            else if (t == typeof(Quaternion))
            {
                func.Call<List<Quaternion>>(ListPool<Quaternion>.Get());
            }
            else if (t == typeof(Vector2))
            {
                func.Call<List<Vector2>>(ListPool<Vector2>.Get());
            }
            else if (t == typeof(Vector4))
            {
                func.Call<List<Vector4>>(ListPool<Vector4>.Get());
            }
            else if (t == typeof(Color))
            {
                func.Call<List<Color>>(ListPool<Color>.Get());
            }      
            else if (t == typeof(string))
            {
                func.Call<List<string>>(ListPool<string>.Get());
            }
			else if (t == typeof(int))
			{
				func.Call<List<int>>(ListPool<int>.Get());
			}
        }
    }

    /// <summary>
    /// The list is cast to List&lt;T&gt; for the given type, so a mismatched type throws
    /// InvalidCastException. A type not listed here does nothing, and the list does not go back to
    /// a pool.
    /// </summary>
    public static void LuaListRelease(System.Type t, object o)
    {
        if (t == typeof(Vector3))
        {
            ListPool<Vector3>.Release((List<Vector3>)o);
        }
        else if (t == typeof(Quaternion))
        {
            ListPool<Quaternion>.Release((List<Quaternion>)o);
        }
        else if (t == typeof(Vector2))
        {
            ListPool<Vector2>.Release((List<Vector2>)o);
        }
        else if (t == typeof(Vector4))
        {
            ListPool<Vector4>.Release((List<Vector4>)o);
        }
        else if (t == typeof(Color))
        {
            ListPool<Color>.Release((List<Color>)o);
        }      
        else if (t == typeof(string))
        {
            ListPool<string>.Release((List<string>)o);
        }     
        else if (t == typeof(int))
		{
			ListPool<int>.Release((List<int>)o);
		}
	}
    /// <summary>
    /// Builds one outgoing packet. _data[0] must be the SGameMsgHead, and each later element must
    /// be an IMessage, written in argument order. An empty _data throws IndexOutOfRangeException.
    /// </summary>
    public static void SendMessage(params object[] _data)
    {
		CPacketSend temp = new CPacketSend ();
        temp.Push((SGameMsgHead)_data[0]);
        for (int i = 1; i < _data.Length; ++i)
        {
            temp.PushPB((IMessage)_data[i]);
        }
        GlobalGame.Instance.NetManager.SendMessage(temp);
    }

    /// <summary>
    /// Builds the same packet as SendMessage. Instead of sending it, Api.RecvFromSend turns it into
    /// a receive packet, and that packet is fed to the client's own message handler.
    /// </summary>
    public static void ClientMessageHandler(params object[] _data)
    {
        CPacketSend temp = new CPacketSend();
        temp.Push((SGameMsgHead)_data[0]);
        for (int i = 1; i < _data.Length; ++i)
        {
            temp.PushPB((IMessage)_data[i]);
        }
        CPacketRecv recv = Api.RecvFromSend(temp);
        GlobalGame.Instance.NetManager.ClientMessageHandler(recv);
    }

    /// <summary>
    /// Only _data[0] and _data[1] are read; LuaPBInfo writes the body itself.
    /// </summary>
    public static void SendMessageEx(params object[] _data)
    {
        CPacketSend temp = new CPacketSend();
        temp.Push((SGameMsgHead)_data[0]);
        ((LuaPBInfo)_data[1]).GetPacketData(temp);
        GlobalGame.Instance.NetManager.SendMessage(temp);
    }

    /// <summary>
    /// This getter and the two below read one field of the SDK's current user info each time they
    /// are called.
    /// </summary>
    public static string GetUserInfoToken()
    {
        return GlobalGame.Instance.GameSDK.GetUserInfo().token;
    }

    public static string GetUserId()
    {
        return GlobalGame.Instance.GameSDK.GetUserInfo().userID;
    }

    public static string GetPhoneNum()
    {
        return GlobalGame.Instance.GameSDK.GetUserInfo().phoneNumber;
    }

    /// <summary>
    /// Decodes the bytes as UTF-8 and parses the text with SimpleJSON.
    /// </summary>
    public static JSONNode DataStreamToJson(byte[] pData)
    {       
        var jsonRawString = Encoding.UTF8.GetString(pData);
        return JSON.Parse(jsonRawString);
    }

    /// <summary>
    /// Turns a Unix timestamp in seconds into a DateTime. The epoch is converted to local time, and
    /// eight hours are added on top.
    /// </summary>
    public static System.DateTime GetDateTime(long timestamp)
    {
        System.DateTime dateTimeStart = System.TimeZoneInfo.ConvertTime(new System.DateTime(1970, 1, 1), System.TimeZoneInfo.Local);
        // Appending seven zeros multiplies the seconds by 10,000,000, which is the TimeSpan tick
        // count. For example, timestamp 60 becomes 600000000 ticks, which is 60 seconds. A
        // negative value still parses, for example "-50000000".
        long tricks = long.Parse(timestamp + "0000000");
        System.TimeSpan timeSpan = new System.TimeSpan(tricks);
        return dateTimeStart.Add(timeSpan).AddHours(8);
    }

    //将图片对象转成精灵对象
    public static Sprite ObjectToSprite(object obj)
    {
        // The argument must be a Texture2D, otherwise the cast throws.
        return TextureToSprite((Texture2D)obj);
    }

    //将图片对象转成精灵对象
    public static Sprite TextureToSprite(Texture2D texture)
    {        
        // Uses the whole texture as the sprite rectangle, with a centred pivot and 100 pixels per
        // unit.
        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100);
    }

     // 保存文件上传表单
    public static WWWForm GetSaveFileResWWWForm(string strFileName, FileTypeDef fileTypeDef, byte[] data)
    {
        // The form comes from the GSpawnPool object pool rather than new, so callers get a reused
        // instance.
        WWWForm kWWWForm = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<WWWForm>();
        kWWWForm.AddField("Content-Type", "multipart/form-data");
        kWWWForm.AddField("FileContainerName", "course_resources");
        kWWWForm.AddField("FileType", 2);
        kWWWForm.AddField("ParentId", "");
        kWWWForm.AddField("OwnerUserId", "");
        // The folder comes from the enum member's name. For example, a member named X gives "/X/".
        kWWWForm.AddField("ParentFolderPath", "/" + fileTypeDef.ToString() + "/");
        kWWWForm.AddField("GenerateUniqueFileName", "false");
        kWWWForm.AddBinaryData("File", data, strFileName);
        return kWWWForm;
    }

    // 检测登录是否成功
    public static bool CheckLoginSuccess()
    {
        return (GlobalGame.Instance.LoginManager.GetNowLoginState() == LoginState.LoginFinish);
    }
		
    // 获取视图ID通过实体名字
	public static uint GetEntityViewIDByName(string entityName, Vector3 pos)
    {
        // Matches by name, then by horizontal distance only: y is zeroed on both points. For
        // example, pos (1, 5, 1) and an entity at (1.2, 3, 1) are 0.2 apart, which is within 0.25,
        // so it matches. The first match in list order wins, and 0 means none was found.
        List<IEntity> list = GHelp.GetEntityClient().GetEntityWorld().GetByName(entityName);
        Vector3 newPos = Vector3.zero;
        pos.y = 0f;
        foreach(IEntity entity in list)
        {
            newPos.x = entity.GetPosition().x;
            newPos.z = entity.GetPosition().z;
            if(Vector3.Distance(newPos, pos) <= 0.25f)
            {
                return entity.GetEntityViewID();
            }
        }
        return 0;
    }

    // 获取视图ID通过实体ID
    public static uint GetEntityViewIDByGuid(string EntityGuid)
    {
        // The guid string is converted to the numeric entity id used by EntityClient. 0 is
        // returned when no entity has that id.
        uint entityID = Api.GuidCInt(EntityGuid);
        IEntity entity = GlobalGame.Instance.EntityClient.Get(entityID);
        if(entity != null)
        {
            return entity.GetEntityViewID();
        }
        return 0;
    }

    /// <summary>
    /// entityIdList is a dash-separated list of config ids, as parsed in GetNearEntityByEntityId.
    /// (-9999, -9999, -9999) is the not-found value callers must test for.
    /// </summary>
    public static Vector3 GetEntityPosByEntityId(string entityIdList, bool isFindPortal = false)
    {
        IEntity entity = GetNearEntityByEntityId(entityIdList, isFindPortal);
        if(entity != null)
        {
            return entity.GetPosition();
        }
        return new Vector3(-9999,-9999,-9999);
    }

    /// <summary>
    /// Returns an empty string when no matching entity is found.
    /// </summary>
    public static string GetEntityNameByEntityId(string entityIdList)
    {
        IEntity entity = GetNearEntityByEntityId(entityIdList, false);
        if (entity != null)
        {
            return entity.GetName();
        }
        return "";
    }

    /// <summary>
    /// Returns -9999 when no matching entity is found.
    /// </summary>
    public static int GetEntityFactoryIdByEntityId(string entityIdList)
    {
        IEntity entity = GetNearEntityByEntityId(entityIdList, false);
        if (entity != null)
        {
            return entity.GetEntityFactoryConfigID();
        }
        return -9999;
    }

	/// <summary>
	/// Returns false both when the entity does not exist and when its view has not finished
	/// creating.
	/// </summary>
	public static bool CheckEntityCreateFinishByUID(string uid)
	{
		uint entityID = Api.GuidCInt (uid);
		IEntity entity = GlobalGame.Instance.EntityClient.Get (entityID);
		if (entity != null) {
			return GHelp.GetEntityFactory ().EntityCreateIsFinish (entity.GetEntityViewID ());
		}
		return false;
	}

    /// <summary>
    /// Chooses one entity among those whose config id appears in entityIdList. When isFindPortal is
    /// true, it chooses a portal next to such an entity instead. Only entities with a portal within
    /// 1.5 units count, and among those the one nearest the hero wins. Returns null when nothing
    /// matches or no match has a portal nearby.
    /// </summary>
    private static IEntity GetNearEntityByEntityId(string entityIdList, bool isFindPortal = false)
    {
        List<IEntity> allEntity = new List<IEntity>();
        GHelp.GetEntityClient().GetEntityWorld().GetAllEntity(ref allEntity);
        List<IEntity> findEntityList = new List<IEntity>();
        List<IEntity> allPortalList = new List<IEntity>();
        // For example, "101-205" yields the parts 101 and 205. Each part must parse as an int,
        // otherwise int.Parse throws, but parsing only happens when at least one entity exists.
        string[] strS = entityIdList.Split('-');
        foreach (IEntity entity in allEntity)
        {
            
            for (int i = 0; i < strS.Length; i++)
            {
                // The break stops checking ids once one matches, so an entity is added at most
                // once even if its id is listed twice.
                if(entity.GetConfigID() == int.Parse(strS[i]))
                {
                    findEntityList.Add(entity);
                    break;
                }
            }
            // 存储送人门
            if(entity.GetEntityType() == EMEntityType.typePortal)
            {
                allPortalList.Add(entity);
            }
        }
        if(findEntityList.Count > 0)
        {
            // 9999 is the starting bound, so a match farther than that from the hero is never
            // chosen by the loop.
            float _far = 9999f;
            int nearIndex = 0;
            // Seeded from the first match, so isNear can be true even if the loop picks nothing.
            // nearIndex then stays 0, which is that first match.
            bool isNear = CheckNearHasEntity(findEntityList[0].GetPosition(), allPortalList);
            for (int i = 0; i < findEntityList.Count; i++)
            {
                float _dis = Vector3.Distance(GHelp.GetHero().GetPosition(), findEntityList[i].GetPosition());
                // The candidate must be nearer than the best so far and also have a portal within
                // 1.5 units.
                if (_dis < _far && CheckNearHasEntity(findEntityList[i].GetPosition(), allPortalList))
                {
                    isNear = true;
                    _far = _dis;
                    nearIndex = i;
                }
            }
            #region
            // 检测附近没有门
            if (!isNear)
            {
                return null;
            }
            if(!isFindPortal)
            {
                return findEntityList[nearIndex];
            }
            else
            {
                // Portals within 1.5 units of the chosen entity, the same radius that
                // CheckNearHasEntity uses.
                List<IEntity> canFindPortals = new List<IEntity>();
                foreach (IEntity entity in allPortalList)
                {
                    if(Vector3.Distance(findEntityList[nearIndex].GetPosition(), entity.GetPosition()) <= 1.5f)
                    {
                        canFindPortals.Add(entity);
                    }
                }
                if(canFindPortals.Count > 0)
                {
                    // Simple minimum search: starts from the first portal's distance and keeps the
                    // index of the strictly nearer one.
                    float nearestDistance = Vector3.Distance(GHelp.GetHero().GetPosition(), canFindPortals[0].GetPosition());
                    int index = 0;
                    for (int i = 0; i < canFindPortals.Count; i++)
                    {
                        float distance = Vector3.Distance(GHelp.GetHero().GetPosition(), canFindPortals[i].GetPosition());
                        if(distance < nearestDistance)
                        {
                            nearestDistance = distance;
                            index = i;
                        }
                    }
                    string errorCode = "";
                    // Asks for the hero's path to that portal. The point list is then scanned in
                    // order for other matches along the way.
                    List<Vector3> findPath = GHelp.FindPathByHero(canFindPortals[index].GetPosition(), ref errorCode);
                    if(findPath.Count > 0)
                    {
                        foreach (Vector3 sPos in findPath)
                            foreach (IEntity entity in findEntityList)
                            {
                                // A match lying within 2 units of any path point takes priority.
                                // The portal nearest the hero among that match's portals (within
                                // 1.5 units) is returned. Path points are checked in order, so the
                                // first point that passes close to a match decides.
                                if (Vector3.Distance(sPos, entity.GetPosition()) <= 2f)
                                {
                                    List<IEntity> cfPort = new List<IEntity>();
                                    foreach (IEntity entity1 in allPortalList)
                                    {
                                        if (Vector3.Distance(entity.GetPosition(), entity1.GetPosition()) <= 1.5f)
                                        {
                                            cfPort.Add(entity1);
                                        }
                                    }
                                    if (cfPort.Count > 0)
                                    {
                                        float _dis = Vector3.Distance(GHelp.GetHero().GetPosition(), cfPort[0].GetPosition());
                                        int _index = 0;
                                        for (int i = 0; i < cfPort.Count; i++)
                                        {
                                            float distance = Vector3.Distance(GHelp.GetHero().GetPosition(), cfPort[i].GetPosition());
                                            if (distance < _dis)
                                            {
                                                _dis = distance;
                                                _index = i;
                                            }
                                        }
                                        return cfPort[_index];
                                    }
                                }
                            }
                    }
                    // Falls back to the portal nearest the hero when the path is empty or passes
                    // near no match that has a portal.
                    return canFindPortals[index];
                }
            }
            #endregion
        }
        // Reached when no config id matched. It is also reached in portal mode when the chosen
        // entity has no portal within 1.5 units.
        return null;
    }

    // 查找附近有没有送人门
    private static bool CheckNearHasEntity(Vector3 selfPos, List<IEntity> entityList)
    {
        // True as soon as any entity in the list is within 1.5 units of selfPos. An empty list
        // gives false.
        bool isNear = false;
        foreach (IEntity entity in entityList)
        {
            if (Vector3.Distance(selfPos, entity.GetPosition()) <= 1.5f)
            {
                isNear = true;
                break;
            }
        }
        return isNear;
    }

    /// <summary>
    /// Wraps a single EntityInfo in a new create message. This one and the destroy helper below
    /// never reuse a message.
    /// </summary>
    public static Entity_CreateEntity AddCreateEntityItem(Entity_CreateEntity.Types.EntityInfo info)
    {
        Entity_CreateEntity msg = new Entity_CreateEntity();
        msg.Items.Add(info);
        return msg;
    }

    public static Entity_DestroyEntity AddDestoryEntityItem(string guid)
    {
        Entity_DestroyEntity msg = new Entity_DestroyEntity();
        msg.Items.Add(guid);
        return msg;
    }

    public static TextAsset LoadTextAsset(string path)
    {
        return GlobalGame.Instance.ResManager.LoadResource<TextAsset>(path);
    }

    // Load the text asset about lua
    public static void LoadAsyncTextAsset(string path, LuaLoadTextFinish callback)
    {
        // The callback always runs with the path. A failed load passes null as the asset, so the
        // callback must handle null.
        GetResourceAsync<TextAsset>(path, (p, asset) =>
        {
            var srcAsset = asset;
            if (null != srcAsset)
            {
                callback(p, srcAsset);
            }
            else
                callback(p, null);
        });
    }

    public static void GetResourceAsync<T>(string path, ZAsyncRequest<T>.OnAsyncLoadFinish callback) where T : UnityEngine.Object
    {
        GlobalGame.Instance.ResManager.LoadResourceAsync<T>(path, callback);
    }

	// 取PB指定索引消息
	public static object GetInfoByPB(object data, int index)
	{
        // data must implement IList, such as a protobuf repeated field. An index outside 0 to
        // Count - 1 throws.
        var kData = (IList)data;        
		return kData[index];
	}

	// 取PB消息总数
	public static int GetInfoCount(object data)
	{
	    var kData = (IList)data;
        return kData.Count;
    }
    
	// 获取角色属性
	public static int GetNumProp(IEntity entity, eEntityProp EEntityGoldCoin)
    {
        // The enum value is cast to uint and used as the property id.
        return entity.GetNumProp((uint)EEntityGoldCoin);
    }

    // 获取角色移动速度
    public static float GetHeroSpeed()
    {
        return GHelp.GetHero().GetMoveSpeed();
    }

    public static Dictionary<string, string> newDictionary()
    {
        return new Dictionary<string, string>();
    }

    // 获取摄像机
    public static Camera GetDefaultMainCamera()
    {
        return MonoBehaviourEX<CameraMgr>.Instance.GetDefaultMainCamera();
    }
    // Set the Component for GameObject
    public static Component SetObjComponent(GameObject obj, System.Type type)
    {
        // Always adds a new component, even if the object already has one of that type.
        return obj.AddComponent(type);
    }

    // viewIdEntity 视图Id
    public static Vector3 GetForwardByViewId(uint viewIdEntity)
    {
        return GlobalGame.Instance.EntityFactory.GetForward(viewIdEntity);
    }
    // viewIdEntity 视图Id
    public static Vector3 GetPositionByViewId(uint viewIdEntity)
    {
        return GlobalGame.Instance.EntityFactory.GetPosition(viewIdEntity);
    }
}



/// <summary>
/// Singleton component that owns the global LuaState and the Lua event engine. It also offers a
/// Shift+Enter hot-reload of a single Lua file.
/// </summary>
public class CToLua : MonoBehaviourEX<CToLua>
{
    /// <summary>
    /// Stays null until StartLauncher runs. OnApplicationQuit disposes it and resets it to null.
    /// </summary>
    private LuaState m_lua = null;
    /// <summary>
    /// Set by CheckUIManager once Common.MainLua has been required. It ends that coroutine's
    /// polling loop.
    /// </summary>
    private bool isInit = false;
    [System.NonSerialized]
    public string gLuaSuffix = ".bytes";
    /// <summary>
    /// Null until RegEventAsync finds the game's event engine. Until then, GetLuaEventEngine
    /// returns null.
    /// </summary>
    private CLuaEventEngine m_eventEngine;

    public LuaState GlobalLua
    {
        get { return m_lua; }
    }

    public override void Awake()
    {
        base.Awake();
        // Requires LoadBootManager to exist before this Awake runs, because its load mode is read
        // here.
        if(MonoBehaviourEX<GLib.Boot.LoadBootManager>.Instance.m_LoadMode != LoadMode.ModeAssetBundle)
        {
            gLuaSuffix = ".lua";
        }
    }
    public CLuaEventEngine GetLuaEventEngine
    {
        get
        {
            return m_eventEngine;
        }
    }
    void GenSearchPath()
    {
        // Scripts are looked up under the project's GResources/Lua/LuaScript folder.
        m_lua.AddSearchPath(Application.dataPath + "/GResources/Lua/LuaScript");
    }

    void Start()
    {
        StartCoroutine(StartLauncher());
    }
    IEnumerator StartLauncher()
    {
        m_lua = new LuaState();
        GenSearchPath();
        // The one-frame wait delays event setup until the frame after the LuaState exists.
        yield return null;     
        StartCoroutine(RegEventAsync());
    }

    IEnumerator CheckUIManager()
    {
        // Polls once per frame. As soon as UIManager exists, Common.MainLua is required and isInit
        // ends the loop, so the main script loads once.
        do
        {
            if(MonoBehaviourEX<UIManager>.Instance != null)
            {
                CLuaHelp.LoadFile("Common.MainLua", true);
                isInit = true;
            }
            yield return null;
        }
        while (MonoBehaviourEX<UIManager>.Instance == null || !isInit);
    }

    IEnumerator RegEventAsync()
    {
        GLib.IEventEngine pEventEngine = null;
        // Polls each frame until GlobalGame exists and returns an event engine. Only then is the
        // Lua event engine created and handed to GlobalToLua.
        do
        {
            if (GlobalGame.Instance != null)
            {
                pEventEngine = GHelp.GetEventEngine();
            }
            yield return null;
        } while (pEventEngine == null);

        m_eventEngine = new CLuaEventEngine();
        GlobalToLua.SetToLua(m_eventEngine);
        // MainLua loading is chained after event setup, so the main script always starts with the
        // Lua event engine ready.
        StartCoroutine(CheckUIManager());
    }

    public void Update()
    {
        if (m_lua != null)
        { 
            // Runs every frame once the state exists.
            m_lua.CheckTop();
        }
        // 刷新LUA脚本
        if (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(KeyCode.Return))
        {
            Debug.Log("===刷新Lua脚本");
            // Builds the arguments for the native open-file dialog. The file and fileTitle buffers
            // of 256 and 64 characters set the maximum path and name lengths the dialog can
            // return.
            OpenFileName open = new OpenFileName();
            open.structSize = Marshal.SizeOf(open);
            open.filter = "LUA" + '\0' + "*.Lua" + '\0' + '\0';
            open.file = new string(new char[256]);
            open.maxFile = open.file.Length;
            open.fileTitle = new string(new char[64]);
            open.maxFileTitle = open.fileTitle.Length;
            open.initialDir = Application.dataPath + "/GResources/Lua/LuaScript";//默认路径
            open.title = "Open Project";
            open.defExt = "JPG";
            open.flags = 0x00080000 | 0x00001000 | 0x00000800 | 0x00000200 | 0x00000008;
            if (WindowDll.GetOpenFileName(open))
            {
                // Removing the file name leaves the folder. For example, "C:\s\Foo.lua" minus
                // "Foo.lua" gives "C:\s\". That folder is a search path only while the chosen file
                // runs, so requires inside it can resolve siblings.
                string sPath = open.file.Replace(open.fileTitle, "");
                m_lua.AddSearchPath(sPath);
                MonoBehaviourEX<CToLua>.Instance.GlobalLua.LuaDoFile(open.file);
                m_lua.RemoveSeachPath(sPath);
            }
        }
    }

    void OnApplicationQuit()
    {
        if (m_lua != null)
        {
            // Releases the native Lua state. Helpers that check GlobalLua for null then return
            // early.
            m_lua.Dispose();
            m_lua = null;
        }
    }
    // Debug.
    void OnGUI123()
    {
        if (GUI.Button(new Rect(50, 350, 120, 45), "刷新LUA"))
        {
            OpenFileName open = new OpenFileName();
            open.structSize = Marshal.SizeOf(open);
            open.filter = "LUA" + '\0' + "*.Lua" + '\0' + '\0';
            open.file = new string(new char[256]);
            open.maxFile = open.file.Length;
            open.fileTitle = new string(new char[64]);
            open.maxFileTitle = open.fileTitle.Length;             
            open.initialDir = Application.dataPath + "/GResources/Lua/LuaScript";//默认路径
            open.title = "Open Project";
            open.defExt = "JPG";
            open.flags = 0x00080000 | 0x00001000 | 0x00000800 | 0x00000200 | 0x00000008;
            if (WindowDll.GetOpenFileName(open))
            {
                string sPath = open.file.Replace(open.fileTitle, "");
                m_lua.AddSearchPath(sPath);
                MonoBehaviourEX<CToLua>.Instance.GlobalLua.LuaDoFile(open.file);
                m_lua.RemoveSeachPath(sPath);
            }           
        }
    }
}
