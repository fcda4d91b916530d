/*
 * Collects static helpers used across the game client: a millisecond clock measured from Init,
 * string splitting on a shared StringBuilder, Unity platform paths, a device identifier kept in
 * PlayerPrefs, marshaling of layout types to and from byte arrays, array filling, and XML loading
 * through XmlParser. Api.Init must run before StringToString, split and GetTickCount, because it
 * creates the shared buffer and sets the clock's start tick, and GetXmlReaderByPathEx times its
 * wait with GetTickCount. Line interpolates along a segment. ListSerialization reads and writes a
 * List<T> with BinaryFormatter behind a type-restricting binder. BinParser keeps BinDatabase
 * records in a dictionary keyed by szName, which ReadBin must fill before AddData or WriteBin can
 * succeed. DALRIVANDateTime converts between DateTime, formatted strings, week ranges and second
 * counts from the Unix epoch.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using Random = System.Random;

namespace GLib
{
    /// <summary>
    /// Every member is static, so the state set through Init and the setters is shared by all
    /// callers in the process.
    /// </summary>
    public class Api
    {

        /// <summary>
        /// Holds DateTime.Now.Ticks from the last Init call and stays 0 until then; GetTickCount
        /// subtracts it, and mStartDataTimeTick exposes it read-only.
        /// </summary>
        private static long m_startDataTimeTick = 0;

        /// <summary>
        /// Scratch buffer reused by every StringToString call and null until Init; each token is
        /// built in it and copied out with ToString before it is cleared.
        /// </summary>
        private static StringBuilder gSbString;
        private static StringBuilder gSbInt;

        /// <summary>
        /// Resets the clock origin and replaces both buffers, so calling it again restarts
        /// GetTickCount from zero.
        /// </summary>
        public static void Init()
        {
            m_startDataTimeTick = DateTime.Now.Ticks;
            gSbString = new StringBuilder(1024);
            gSbInt = new StringBuilder(33);
        }

        public static long mStartDataTimeTick { get { return m_startDataTimeTick; } }

        /// <summary>
        /// Returns string.GetHashCode reinterpreted as unsigned, so a negative hash such as -1
        /// becomes 4294967295; a null uid throws NullReferenceException, and the number is only as
        /// stable as the runtime's string hashing.
        /// </summary>
        public static uint GuidCInt(string uid)
        {
            return (uint)uid.GetHashCode();
        }
        #region DebugMode

        private static bool s_DebugMode = false;


        public static bool IsDebugMode()
        {

            return s_DebugMode;
        }

        public static void SetDebugMode(bool debugMode)
        {

            s_DebugMode = debugMode;
        }


        #endregion

        #region Tool
        public static Dictionary<Type, int> s_Dict = new Dictionary<Type, int>();

        private static int s_Perlevel = 4000;

        public static int GetPerformanceLevel()
        {
            return s_Perlevel;
        }

        public static void SetPerformanceLevel(int level)
        {
            s_Perlevel = level;
        }

        /// <summary>
        /// Gives the unmanaged size that Marshal uses, the same count StructToBytes allocates,
        /// which can differ from the managed size of the type.
        /// </summary>
        public static int Size(Type t)
        {
            return Marshal.SizeOf(t);
        }

        /// <summary>
        /// Also returns true for the Windows player, so GetApplicationUserPath picks
        /// persistentDataPath on Windows builds as well as on Android and iOS; the editor and other
        /// platforms return false.
        /// </summary>
        public static bool IsMobilePlatform()
        {
            if (
              Application.platform == RuntimePlatform.Android ||
              Application.platform == RuntimePlatform.IPhonePlayer ||
              Application.platform == RuntimePlatform.WindowsPlayer
            )
            {
                return true;
            }

            return false;
        }

        // update 
        public static void SetUpdateEngine(object ob)
        {
            s_UpdateEngine = ob;
        }

        public static object GetUpdateEngine()
        {
            return s_UpdateEngine;
        }

        /// <summary>
        /// Plain holder: the setter overwrites, nothing checks the type, and callers of
        /// GetUpdateEngine must cast the object back, as with GetMicroClient.
        /// </summary>
        private static object s_UpdateEngine = null;

        /// <summary>
        /// Only one callback is kept; a later Set_Update_CallBack replaces the earlier one and null
        /// clears it.
        /// </summary>
        private static Update_CallBack m_CallBack = null;
        public static void Set_Update_CallBack(Update_CallBack callback)
        {
            m_CallBack = callback;
        }

        public static Update_CallBack Get_Update_CallBack()
        {
            return m_CallBack;
        }
        public static void SetMicroClient(object ob)
        {
            s_MicroClient = ob;
        }

        public static object GetMicroClient()
        {
            return s_MicroClient;
        }

        private static object s_MicroClient = null;

        //得到g_WorkDir下IO读写的目录, 
        public static string GetWorkDir()
        {
            // Mobile paths end with '/', but the desktop branch drops the last segment of dataPath
            // and adds no trailing slash, e.g. C:/Game/Game_Data becomes C:/Game, so the trailing
            // slash depends on the platform.
            string strDir = "";

            if (Application.platform == RuntimePlatform.Android
               )
            {
                strDir = Application.persistentDataPath + "/";

            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer
                  )
            {
                strDir = Application.persistentDataPath + "/";
            }
            else
            {
                string strData = Application.dataPath;
                strDir = strData.Substring(0, strData.LastIndexOf('/')) ?? "";
            }

            return strDir;
        }

        /// <summary>
        /// The result always ends in /User/; the base is persistentDataPath when IsMobilePlatform
        /// is true and dataPath otherwise.
        /// </summary>
        public static string GetApplicationUserPath()
        {
            string szPath = "";

            if (IsMobilePlatform())
            {
                szPath = Application.persistentDataPath + "/User/";
            }
            else
            {
                szPath = Application.dataPath + "/User/";
            }

            return szPath;

        }

        //拆分 字符串
        public static void split(ref List<string> strList, string strStringSource, string szSepartor)
        {
            // Null or empty input returns before strList is touched, so it keeps its previous
            // contents or stays null; otherwise it is cleared or created first.
            if (string.IsNullOrEmpty(szSepartor) || string.IsNullOrEmpty(strStringSource))
            {
                return;
            }

            if (strList == null)
            {
                strList = new List<string>();
            }
            else
            {
                strList.Clear();
            }

            // A one-character separator goes through StringToString, which drops leading
            // separators but keeps empty tokens between adjacent ones.
            if (szSepartor.Length == 1)
            {
                StringToString(strStringSource, szSepartor[0], ref strList);
            }
            else
            {
                // Longer separators are a set of characters, not a sequence, and any of them
                // splits. The ends are trimmed of those characters first, so "|;a;;b|" with ";|"
                // gives a, an empty string, and b.
                char[] charArr = szSepartor.ToCharArray();
                strStringSource = strStringSource.Trim(charArr);
                string[] szPArr = strStringSource.Split(charArr);
                for (int i = 0; i < szPArr.Length; ++i)
                {
                    strList.Add(szPArr[i]);
                }
            }
        }

        /// <summary>
        /// Appends the tokens of strStringSource to lstOut, splitting on charSepartor. It returns
        /// lstOut.Count, which includes entries already in the list, because the list is not
        /// cleared here. With ',', "a,b,,c" adds a, b, an empty string and c, ",a," adds only a,
        /// and "," adds nothing. Init must run first so the shared buffer exists.
        /// </summary>
        public static int StringToString(string strStringSource, char charSepartor, ref List<string> lstOut)
        {
            char cNormalTemp = new char();
            if (lstOut == null)
            {
                lstOut = new List<string>();
            }
            if (string.IsNullOrEmpty(strStringSource))
            {
                return 0;
            }



            gSbString.Remove(0, gSbString.Length);
            bool bTrimBegin = true;
            for (int i = 0; i < strStringSource.Length; i++)
            {
                // Leading separators are skipped until the first other character. After that,
                // separators end tokens, so inner runs and a trailing run such as "a,," can yield
                // empty strings.
                if (bTrimBegin && strStringSource[i] == charSepartor)
                {
                    continue;
                }
                else
                {
                    bTrimBegin = false;
                }

                // Every character except the last is appended unless it is the separator; spaces
                // in the middle are kept.
                if (i < strStringSource.Length - 1 && strStringSource[i] != charSepartor)
                {
                    cNormalTemp = strStringSource[i];
                    gSbString.Append(cNormalTemp);
                }
                else
                {

                    // The last character closes the final token and is kept only if it is neither
                    // the separator nor a space, so "ab " gives ab.
                    if (i == strStringSource.Length - 1)
                    {
                        if (strStringSource[i] != charSepartor && strStringSource[i] != ' ')
                        {
                            cNormalTemp = strStringSource[i];
                            gSbString.Append(cNormalTemp);
                        }
                    }

                    for (int j = gSbString.Length - 1; j >= 0; j--)
                    {
                        if (gSbString[j] == charSepartor)
                        {
                            gSbString.Remove(j, 1);
                        }
                        else
                            break;
                    }


                    // The token is copied out before the buffer is emptied for the next one.
                    lstOut.Add(gSbString.ToString());
                    gSbString.Remove(0, gSbString.Length);
                }


            }
            return lstOut.Count;
        }




        /// <summary>
        /// Returns the first endIndex characters, clamped to 0..Length: "hello" with 3 gives hel,
        /// with 10 gives hello, and with -2 gives an empty string; null or empty input also gives
        /// an empty string.
        /// </summary>
        public static string GetSubString(string origStr, int endIndex)
        {
            if (string.IsNullOrEmpty(origStr))
                return "";
            int length = origStr.Length;

            int tempInt = length > endIndex ? endIndex : length;

            string strRet = origStr.Substring(0, tempInt < 0 ? 0 : tempInt);
            return strRet;
        }

        //获取systemTickcount
        public static int GetTickCount()
        {

            long HistoryFrameTime = System.DateTime.Now.Ticks - m_startDataTimeTick;

            // DateTime ticks are 100 ns, so dividing by 10000 gives whole milliseconds since Init;
            // the int result stays positive for about 24.8 days after Init.
            return (int)(HistoryFrameTime / 10000);
        }

        /// <summary>
        /// Parses with Convert.ToDateTime under the current culture; unparsable text throws
        /// FormatException and null gives DateTime.MinValue.
        /// </summary>
        public static System.DateTime ConvertStringToDateTime(string sDate)
        {
            return Convert.ToDateTime(sDate);
        }



        /// <summary>
        /// Counts seconds from the epoch without any zone offset, so a local time one minute after
        /// it gives 60; Convert.ToUInt64 rounds to the nearest second and throws OverflowException
        /// for earlier times.
        /// </summary>
        public static ulong ConvertCurZoneTimeToTimeSec(System.DateTime CurZoneTime)
        {
            double dTotalsec = (CurZoneTime - System.DateTime.Parse("1970-01-01")).TotalSeconds;
            return Convert.ToUInt64(dTotalsec);
        }

        public static int GetCurZoneTimeSec()
        {
            // The ulong is cast to int, which holds counts up to 2147483647, about 68 years of
            // seconds.
            return (int)Api.ConvertCurZoneTimeToTimeSec(System.DateTime.Now);
        }


        /// <summary>
        /// Created on the first RangeRand call and shared by every later call.
        /// </summary>
        private static Random s_Random = null;

        //取随机数
        public static int RangeRand(int min, int max)
        {
            long tick = DateTime.Now.Ticks;
            // The seed ORs the low and high 32 bits of the tick count at the first call, and that
            // one Random serves every later call. max is exclusive,
            // and min > max throws ArgumentOutOfRangeException.
            if (s_Random == null)
                s_Random = new Random((int)(tick & 0xffffffffL) | (int)(tick >> 32));
            Random ran = s_Random;
            return ran.Next(min, max);
        }

        //获得MacAddress地址
        public static string GetMacAddress()
        {
            // Stays empty if the loop ends on an interface with no address; the catch path
            // replaces it with nomacaddress.
            string SerialNumber = "";
            // Android and iOS builds get "nomacaddress". Windows and other desktop platforms read
            // real interfaces.
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return "nomacaddress";
            }
            try
            {
                NetworkInterface[] Interface = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface Face in Interface)
                {

                    // The loop stops at the first interface that has Description en0 or a
                    // non-empty physical address. PhysicalAddress.ToString gives hex digits
                    // without separators, e.g. 001A2B3C4D5E.
                    if (Face.Description == "en0")
                    {
                        SerialNumber = Face.GetPhysicalAddress().ToString();
                        break;
                    }
                    SerialNumber = Face.GetPhysicalAddress().ToString();

                    if (SerialNumber != "")
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                TRACE.ErrorLn("Function::GetMacAddress获取mac地址失败:" + e.Message);
                SerialNumber = "nomacaddress";
            }
            return SerialNumber;
        }

        ///ID
        public static string GetUniqueIndentifer(bool bSave)
        {
            // Sources are tried in order until one gives at least three characters. Windows player
            // and editor use the MAC address. Other platforms use
            // SystemInfo.deviceUniqueIdentifier, with the MAC address as a fallback if reading it
            // throws. After that come the AutoDeviceSerial value in PlayerPrefs and then a
            // generated value.
            string uid = "";

            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
            {
                uid = GetMacAddress();
                // The fixed prefix is added only to addresses longer than three characters;
                // nomacaddress counts, so on that path the prefixed placeholder is used and the
                // stored serial is never read.
                if (uid.Length > 3)
                {
                    uid = "MACF42D43EF697C44df8A:" + uid;
                }
            }
            else
            {
                bool bSuccess = true;
                try
                {
                    uid = SystemInfo.deviceUniqueIdentifier;
                }
                catch (Exception e)
                {
                    bSuccess = false;
                    TRACE.ErrorLn("[Login]获取设备唯一标示失败 错误=" + e.Message);
                }
                if (!bSuccess)
                {
                    uid = GetMacAddress();
                    if (uid.Length > 3)
                    {
                        uid = "MACF42D43EF697C44df8A:" + uid;
                    }
                }
            }
            if (uid.Length < 3)
            {
                // PlayerPrefs.GetString returns an empty string when the key is missing, so a
                // first run falls through to generation.
                uid = PlayerPrefs.GetString("AutoDeviceSerial");
            }
            //十分重要 获取这两个都不成功 就是用时间戳+随机值  重新注册。

            if (uid.Length < 3)
            {
                // The value is the fixed prefix, the whole milliseconds since the reference day,
                // and a random int from 0 to Int32.MaxValue-1, joined without a separator.
                TimeSpan TS = DateTime.Now - System.DateTime.Parse("2001-1-1");
                long uCreateIndex = (long)Math.Abs(TS.TotalMilliseconds);
                Random random = new Random();

                int s = random.Next(0, Int32.MaxValue);


                uid = "JL2021:F42D43EF697C44df8A:" + uCreateIndex.ToString() + s.ToString();
            }


            //保存
            if (bSave)
            {
                // Whatever source produced uid is written back, so later calls whose earlier
                // sources fail return the same value; without bSave, a generated value differs on
                // every call.
                PlayerPrefs.SetString("AutoDeviceSerial", uid);
            }
            return uid;
        }

        //////////////////////////////////////////////////////////////////////////
        public static void PP_BY_NAME_START(string name)
        {
        }

        public static void PP_BY_NAME_STOP()
        {
        }


        //////////////////////////////////////////////////////////////////////////
        //自动从发送对象，返回接受方对象。
        public static CPacketRecv RecvFromSend(CPacketSend PacketSend)
        {
            if (PacketSend == null)
                return null;

            // Builds a receive packet from the bytes that GetByte returns, so receive-side code
            // can read what a sender wrote.
            CPacketRecv RecvPacket = new CPacketRecv();

            byte[] bytebuffer = PacketSend.GetByte();
            RecvPacket.Init(bytebuffer);
            
            

            return RecvPacket;
        }
        //////////////////////////////////////////////////////////////////////////
        //翻译 函数部分
        //////////////////////////////////////////////////////////////////////////

        public static string TR(string szValue)
        {
            // Returns szValue unchanged, as do NTR, getText and getText_Lua below.
            return szValue;
        }


        public static string NTR(string szValue)
        {
            return szValue;
        }



        /// <summary>
        /// Sets every element to nVal; a null array is left alone and nothing is allocated.
        /// </summary>
        public static void memset<T>(T[] nArr, T nVal)
        {
            if (nArr == null)
                return;

            int mIndex = nArr.Length;
            for (int i = 0; i < mIndex; i++)
            {
                nArr[i] = nVal;
            }
        }

        public static void memset<T>(T[] nArr, int nCount, T nVal)
        {
            if (nArr == null)
            {
                nArr = new T[nCount];
            }

            // Only the first min(nCount, Length) elements change, so a 10-element array with
            // nCount 4 gets indexes 0 to 3.
            int mIndex = nArr.Length > nCount ? nCount : nArr.Length;
            for (int i = 0; i < mIndex; i++)
            {
                nArr[i] = nVal;
            }
        }

        public static void memset<T>(T[][] nArr, int nRow, int nCol, T nVal)
        {
            if (nArr == null)
            {
                nArr = new T[nRow][];
                for (int i = 0; i < nRow; i++)
                {
                    nArr[i] = new T[nCol];
                }
            }

            nRow = nArr.Length > nRow ? nRow : nArr.Length;
            for (int i = 0; i < nRow; i++)
            {
                // Rows are clamped to the array's row count, and columns to each row's own length,
                // so ragged rows are filled only as far as they reach.
                for (int j = 0; j < nCol && j < nArr[i].Length; j++)
                {
                    nArr[i][j] = nVal;
                }
            }
        }

        public static void memset<T>(T[,] nArr, int nRow, int nCol, T nVal)
        {
            if (nArr == null)
            {
                CreateArr2D<T>(out nArr, nRow, nCol);
            }

            // Each dimension is clamped separately, so a 3 by 5 array with nRow 10 and nCol 2 gets
            // the first two columns of all three rows.
            nRow = nArr.GetLength(0) > nRow ? nRow : nArr.GetLength(0);
            nCol = nArr.GetLength(1) > nCol ? nCol : nArr.GetLength(1);
            for (int i = 0; i < nRow; i++)
            {
                for (int j = 0; j < nCol; j++)
                {
                    nArr[i, j] = nVal;
                }
            }
        }

        public static void memset<T>(T[, ,] nArr, int nRow, int nCol, int nDepth, T nVal)
        {
            if (nArr == null)
            {
                CreateArr3D<T>(out nArr, nRow, nCol, nDepth);
            }

            // Same per-dimension clamp as the 2D overload, applied to all three lengths.
            nRow = nArr.GetLength(0) > nRow ? nRow : nArr.GetLength(0);
            nCol = nArr.GetLength(1) > nCol ? nCol : nArr.GetLength(1);
            nDepth = nArr.GetLength(2) > nDepth ? nDepth : nArr.GetLength(2);
            for (int i = 0; i < nRow; i++)
            {
                for (int j = 0; j < nCol; j++)
                {
                    for (int k = 0; k < nDepth; k++)
                    {
                        nArr[i, j, k] = nVal;
                    }
                }
            }
        }

        /// <summary>
        /// Allocates nRow separate rows of nCol elements each, all holding default(T).
        /// </summary>
        public static void CreateArr2D<T>(out T[][] nArr, int nRow, int nCol)
        {
            nArr = new T[nRow][];
            for (int i = 0; i < nRow; i++)
            {
                nArr[i] = new T[nCol];
            }
        }

        public static void CreateArr2D<T>(out T[,] nArr, int nRow, int nCol)
        {
            nArr = new T[nRow, nCol];
        }

        /// <summary>
        /// Every row gets nCol inner arrays of nDepth elements, so nRow*nCol small arrays are
        /// allocated; the rectangular overload below uses one block.
        /// </summary>
        public static void CreateArr3D<T>(out T[][][] nArr, int nRow, int nCol, int nDepth)
        {
            nArr = new T[nRow][][];
            for (int i = 0; i < nRow; i++)
            {
                nArr[i] = new T[nCol][];
                for (int j = 0; j < nCol; j++)
                {
                    nArr[i][j] = new T[nDepth];
                }
            }
        }

        /// <summary>
        /// Sets the x scale to height*2.1653/width and keeps y and z, so a rect 100 high and 200
        /// wide gets x scale 216.53/200 = 1.08265. It does nothing when the current x scale is 0 or
        /// the width is 0, and the width check avoids a division by zero.
        /// </summary>
        public static void ComputeVerticle(RectTransform tran)
        {
            float fixedValue = 2.1653f;
            if (0 == tran.localScale.x)
            {
                return;
            }
            float height = tran.rect.height;
            float width = tran.rect.width;
            if (0 == width)
            {
                return;
            }
            float height_1 = height * fixedValue;

            tran.localScale = new Vector3(height_1 / width, tran.localScale.y, tran.localScale.z);
        }

        public static void CreateArr3D<T>(out T[,,] nArr, int nRow, int nCol, int nDepth)
        {
            nArr = new T[nRow, nCol, nDepth];
        }
        #endregion
        #region Bin
        //类 --》 二进制
        public static byte[] StructToBytes(object obj)
        {
            if (obj == null)
                return null;

            // Marshal.SizeOf(obj) throws for objects without a marshalable layout, and because
            // that happens before the try, the exception reaches the caller.
            int rawsize = Marshal.SizeOf(obj);
            // The result array exists before the try, so if StructureToPtr fails, the caller gets
            // an all-zero array of the right length rather than null.
            byte[] rawsdatas = new byte[rawsize];
            IntPtr ipt = Marshal.AllocHGlobal(rawsize);

            try
            {
                // fDeleteOld is false because the freshly allocated block holds no earlier
                // structure to release; the finally frees the block on every path.
                Marshal.StructureToPtr(obj, ipt, false);

                Marshal.Copy(ipt, rawsdatas, 0, rawsize);
            }
            catch
            {

            }
            finally
            {
                Marshal.FreeHGlobal(ipt);
            }
            return rawsdatas;
        }
        //二进制==>类
        public static object BytesToStruct(byte[] buf, int len, Type type)
        {
            if (buf == null)
                return null;

            object obj = null;
            try
            {
                // len bytes are copied, so len must not exceed buf.Length; otherwise Marshal.Copy
                // throws and the catch returns null.
                IntPtr ipt = Marshal.AllocHGlobal(len);

                Marshal.Copy(buf, 0, ipt, len);

                obj = Marshal.PtrToStructure(ipt, type);
                Marshal.FreeHGlobal(ipt);
            }
            catch
            {

            }
            return obj;
        }
        /// <summary>
        /// Fills an existing object instead of creating one. rtn must be a class instance with a
        /// layout Marshal accepts, and exceptions are swallowed, so the caller gets no signal of
        /// failure.
        /// </summary>
        public static void BytesToStruct(byte[] buf, int len, object rtn)
        {
            if (buf == null)
                return;

            try
            {
                IntPtr ipt = Marshal.AllocHGlobal(len);

                // Here len is clamped to buf.Length before copying, unlike the Type overload
                // above, which uses len as given.
                len = buf.Length > len ? len : buf.Length;

                Marshal.Copy(buf, 0, ipt, len);

                Marshal.PtrToStructure(ipt, rtn);
                Marshal.FreeHGlobal(ipt);


            }
            catch
            {

            }
        }


        /// <summary>
        /// buf must be non-null, because buf.Length is read before the called overload checks for
        /// null.
        /// </summary>
        public static void BytesToStruct(byte[] buf, object rtn)
        {
            BytesToStruct(buf, buf.Length, rtn);
        }

        /// <summary>
        /// Same precondition on buf; the whole array length is passed as len.
        /// </summary>
        public static object BytesToStruct(byte[] buf, Type type)
        {
            return BytesToStruct(buf, buf.Length, type);
        }

        /// <summary>
        /// Makes a new object of the same type by marshaling src_obj to bytes and back, so fields
        /// are copied by value as Marshal lays them out; returns null for null input or when the
        /// round trip fails.
        /// </summary>
        public static object Structcpy(object src_obj)
        {
            if (src_obj == null)
                return null;
            object new_obj = null;
            try
            {
                byte[] src_data = StructToBytes(src_obj);
                int rawsize = src_data.Length;

                byte[] des_data = StructToBytes(src_obj);
                Array.Clear(des_data, 0, rawsize);
                Buffer.BlockCopy(src_data, 0, des_data, 0, rawsize);
                new_obj = BytesToStruct(des_data, src_obj.GetType());
            }
            catch
            {

            }

            return new_obj;
        }
        /// <summary>
        /// Lays src_obj2's bytes over des_obj1's and rebuilds an object of src_obj2's type; the
        /// caller's des_obj1 is not modified, and only the returned object carries the result.
        /// </summary>
        public static object Structcpy(object des_obj1, object src_obj2)
        {
            if (src_obj2 == null)
                return null;
            try
            {
                byte[] des_data = StructToBytes(des_obj1);
                byte[] src_data = StructToBytes(src_obj2);

                // Only the shorter length is copied: with a 16-byte destination and an 8-byte
                // source, bytes 0..7 come from the source and bytes 8..15 keep the destination's
                // values.
                int len = des_data.Length > src_data.Length ? src_data.Length : des_data.Length;
                Buffer.BlockCopy(src_data, 0, des_data, 0, len);
                des_obj1 = BytesToStruct(des_data, src_obj2.GetType());
            }
            catch
            {

            }

            // On any exception the original des_obj1 reference is returned.
            return des_obj1;
        }
        #endregion


        /// <summary>
        /// Turns each hex digit into four binary digits plus a space, by printing its base-2 text
        /// as a zero-padded decimal, so A gives 1010 and 3 gives 0011. At most nlength+1 digits are
        /// converted, so "A3" with nlength 0 gives "1010 ". A non-hex character throws
        /// FormatException.
        /// </summary>
        public static string HexString2BinString(string hexString, int nlength)
        {
            int j = 0;
            string msg = string.Empty;

            foreach (char ch in hexString)
            {
                int value = Convert.ToInt32(ch.ToString(), 16);
                int temp = int.Parse(Convert.ToString(value, 2));

                msg += string.Format("{0:d4} ", temp);

                j++;
                if (j > nlength)
                {
                    return msg;
                }
            }
            return msg;
        }



        /// <summary>
        /// 读取XML文件
        /// </summary>

        public static XMLNode GetXmlReader(string szFileName)
        {
            if (string.IsNullOrEmpty(szFileName))
                return null;

            // Whatever CPath.GetXmlFile returns for the name goes straight to XmlParser.Parse; an
            // empty result returns null without a log, while a parse failure is logged and also
            // returns null.
            string szPath = CPath.GetXmlFile(szFileName);
            if (string.IsNullOrEmpty(szPath))
            {
                return null;
            }
            XmlParser _parser = new XmlParser();

            XMLNode node = _parser.Parse(szPath);
            if (node == null)
            {
                TRACE.ErrorLn("Api::GetXmlReader() 读取文件错误 文件：" + szFileName);
            }
            return node;
        }

        public static XMLNode GetXmlReaderByData(string szData)
        {
            // Parses szData as XML text directly; empty input returns null without logging.
            if (string.IsNullOrEmpty(szData))
                return null;

            XmlParser _parser = new XmlParser();

            XMLNode node = _parser.Parse(szData);
            if (node == null)
            {
                TRACE.ErrorLn("Api::GetXmlReaderByData() 读取错误");
            }
            return node;
        }

        /// <summary>
        /// The existence check adds .xml to szPath, while CPath.GetXmlFileByPath receives szPath as
        /// given. An empty path or a missing file is logged before returning null.
        /// </summary>
        public static XMLNode GetXmlReaderByPath(string szPath, bool bDecrypt)
        {
            if (string.IsNullOrEmpty(szPath))
            {
                TRACE.ErrorLn("GetXmlReaderByPath string.IsNullOrEmpty:" + szPath);
                return null;
            }
            //// 检查文件是否存在
            if (!System.IO.File.Exists(string.Format("{0}.xml", szPath)))
            {
                TRACE.ErrorLn("GetXmlReaderByPath Non-Existent :" + szPath);
                return null;
            }

            string szData = CPath.GetXmlFileByPath(szPath);
            if (string.IsNullOrEmpty(szData))
            {
                return null;
            }

            XmlParser _parser = new XmlParser();

            XMLNode node = _parser.Parse(szData);
            if (node == null)
            {
                TRACE.ErrorLn("Api::GetXmlReaderByPath() 读取文件错误 文件：" + szPath);
            }
            return node;

        }


        

        public static XMLNode GetXmlReaderByPathEx(string szPath, bool bDecrypt)
        {
            if (string.IsNullOrEmpty(szPath))
            {
                return null;
            }
            // Polls the WWW load on the calling thread without yielding and gives up with null
            // once GetTickCount shows more than 10000 ms since the start; GetTickCount counts from
            // Api.Init.
            int nTime = Api.GetTickCount();
            WWW wwwloader = new WWW( szPath );
            while (!wwwloader.isDone)
            {
                //// 超过10秒直接返回null
                if (Api.GetTickCount() - nTime > 10000)
                {
                    return null;
                }
            }
            // An empty error means success, and a parse failure on this path returns null without
            // a log; both branches dispose the loader before returning.
            if (string.IsNullOrEmpty(wwwloader.error))
            {
                string szData = wwwloader.text;

                XmlParser _parser = new XmlParser();

                XMLNode node = _parser.Parse(szData);

                wwwloader.Dispose();
                wwwloader = null;
                return node;
            }
            else
            {
                TRACE.ErrorLn("Api::GetXmlReaderByPathEx() 读取文件错误 文件：" + szPath + "  错误：" + wwwloader.error);
                wwwloader.Dispose();
                wwwloader = null;
                return null;
            }

        }

        //lua getText   翻译函数  无需将 utf8 转换成 文本调用系统翻译 修改为lua已经翻译好的直接返回
        public static String getText(String utf8_str, int utf8_len, uint type)
        {
            return utf8_str;
        }

        //c++ call lua 
        public static String getText_Lua(String utf8_str)
        {
            return utf8_str;
        }

    }

    

    /////对基类属性编写
    public class OperateBaseAttribute : System.Attribute
    {
        /// <summary>
        /// Holds the int passed to the constructor; nothing in this class interprets it.
        /// </summary>
        public int ClassName;

        public OperateBaseAttribute(int name)
        {
            this.ClassName = name;
        }
    }

    /// <summary>
    /// A Unity PropertyAttribute that carries a Type in m_objType for code that reads the
    /// attribute.
    /// </summary>
    public class ObjectToPathAttribute : PropertyAttribute
    {
        public Type m_objType;
        public ObjectToPathAttribute(System.Type t)
        {
            m_objType = t;
        }
    }


    //任意开始点到结束点的线段方程 (方程类)
    public struct Line
    {
        public Line(UnityEngine.Vector3 start, UnityEngine.Vector3 end)
        {
            StartPoint = start;
            EndPoint = end;
        }
        public UnityEngine.Vector3 StartPoint { get; set; }
        public UnityEngine.Vector3 EndPoint { get; set; }
        //是否是起点或终点
        public bool isMe(UnityEngine.Vector3 point)
        {
            // Unity's Vector3 == compares approximately, so points very close to an end also
            // count.
            if (StartPoint == point || EndPoint == point)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        //取得T对应的位置
        public UnityEngine.Vector3 GetPoint(float T)
        {
            UnityEngine.Vector3 newPoint;
            newPoint = new UnityEngine.Vector3();
            // T is clamped to 0..1 before interpolating, so values outside that range give the end
            // points. From (0,0,0) to (10,0,0), T 0.25 gives (2.5,0,0) and T 2 gives (10,0,0).
            if (T < 0)
                T = 0;
            else if (T > 1)
                T = 1;

            newPoint = (EndPoint - StartPoint) * T + StartPoint;

            return newPoint;

        }

    }



    //需要序列化的类 (序列化)
    [Serializable]
    public class BinDatabase
    {
        //构造函数
        public BinDatabase() { }

        //需要序列化的东西

        public int szName;
    }





    //一般的对象 (序列化)
    public class ListSerialization<T> where T : class
    {
        /// <summary>
        /// Set only by the filepath constructor; with the parameterless constructor it stays null,
        /// and Read or Save throw from File.Open.
        /// </summary>
        private string m_szSerFilePath;

        /// <summary>
        /// Limits what BinaryFormatter may create while reading. BindToType resolves the name and
        /// throws SerializationException for any type that IsAllowed rejects, and Read's catch
        /// turns that into an empty list.
        /// </summary>
        private sealed class ListBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type != null && IsAllowed(type))
                    return type;
                throw new System.Runtime.Serialization.SerializationException("ListSerialization type not allowed:" + typeName);
            }

            private static bool IsAllowed(Type type)
            {
                // Arrays are judged by their element type, however many levels deep.
                while (type.IsArray)
                    type = type.GetElementType();
                if (type.IsPrimitive || type.IsEnum || type == typeof(string))
                    return true;
                // A List<> passes only if each of its type arguments passes the same test.
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                    return type.GetGenericArguments().All(IsAllowed);
                // Every other type must come from the assembly that defines T, e.g. the one
                // holding BinDatabase for BinParser.
                return type.Assembly == typeof(T).Assembly;
            }
        }

        public ListSerialization()
        {

        }

        public ListSerialization(string filepath)
        {
            this.m_szSerFilePath = filepath;
        }

        public List<T> Read()
        {
            List<T> retList = new List<T>();
            // OpenOrCreate turns a missing file into a zero-length one, so the first Read creates
            // the file and returns an empty list.
            using (System.IO.Stream file = System.IO.File.Open(m_szSerFilePath, System.IO.FileMode.OpenOrCreate))
            {

                if (file.Length != 0)
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    bf.Binder = new ListBinder();

                    try
                    {
                        // A stream holding another type fails the cast with InvalidCastException;
                        // that, binder rejections and corrupt data are all logged and leave
                        // retList as the empty list.
                        retList = (List<T>)bf.Deserialize(file);
                    }
                    catch (Exception exec)
                    {
                        TRACE.ErrorLn("ListSerialization Read:" + exec.Message);
                    }
                }
            }
            return retList;
        }

        public void Save(List<T> list)
        {
            // FileMode.Create truncates any existing file, so each Save replaces the whole list;
            // writing needs no binder.
            using (System.IO.Stream file = System.IO.File.Open(m_szSerFilePath, System.IO.FileMode.Create))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf =
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Serialize(file, list);
            }
        }

    }

    // 基本数据库 
    public class BinParser : System.IDisposable
    {
        /// <summary>
        /// Stays null when the constructor gets an empty path.
        /// </summary>
        private ListSerialization<BinDatabase> m_ListSerialization;
        private string m_szPath;
        //默认字典
        private Dictionary<System.Int32, BinDatabase> m_DictionarySerialization;

        /// <summary>
        /// Prepares only the file. The dictionary stays null until ReadBin, so before that GetData,
        /// AddData and the others return null, false or an empty list, and WriteBin throws.
        /// </summary>
        public BinParser(string szPath)
        {

            if (string.IsNullOrEmpty(szPath))
            {
                TRACE.ErrorLn("BinParser BinParser :szPath IsNullOrEmpty!");
                return;
            }
            this.m_szPath = szPath;
            // szPath must contain '/', since the directory is everything before the last one; that
            // directory is created if missing.
            string sDir = m_szPath.Substring(0, m_szPath.LastIndexOf("/"));
            if (!System.IO.Directory.Exists(sDir))
            {
                System.IO.Directory.CreateDirectory(sDir);
            }

            m_ListSerialization = new ListSerialization<BinDatabase>(szPath);
        }

        //把DictionarySerialization 写入二进制文件
        public bool WriteBin()
        {
            List<BinDatabase> retList = m_DictionarySerialization.Values.ToList<BinDatabase>();
            m_ListSerialization.Save(retList);
            return true;
        }

        //读取二进制文件中写道DictionarySerialization
        public bool ReadBin()
        {
            // Read returns an empty list on failure, so a bad file yields an empty dictionary and
            // true.
            List<BinDatabase> dataList = m_ListSerialization.Read();
            if (dataList == null)
            {
                TRACE.ErrorLn("BinParser ReadBin :Data==null");
                return false;
            }
            // The dictionary is replaced, not merged, so records added with AddData but not yet
            // written are dropped.
            m_DictionarySerialization = new Dictionary<int, BinDatabase>(dataList.Count);
            for (int i = 0; i < dataList.Count; ++i)
            {
                if (dataList[i] == null)
                {
                    continue;
                }
                // Null entries are skipped, and a repeated szName keeps the later record.
                m_DictionarySerialization[dataList[i].szName] = dataList[i];
            }
            return true;
        }

        //添加数据
        public bool AddData(BinDatabase data)
        {
            if (data == null)
            {
                TRACE.ErrorLn("BinParser Data==null");
                return false;
            }
            if (m_DictionarySerialization == null)
            {
                return false;
            }
            // Adding an existing szName overwrites the stored record.
            m_DictionarySerialization[data.szName] = data;
            return true;
        }

        //获得数据
        public BinDatabase GetData(int szName)
        {
            if (m_DictionarySerialization == null)
            {
                return null;
            }
            BinDatabase data;
            if (!m_DictionarySerialization.TryGetValue(szName, out data))
            {
                return null;
            }
            return data;
        }

        //返回数据ID
        public List<System.Int32> GetDatas()
        {
            if (m_DictionarySerialization == null)
            {
                return new List<System.Int32>(0);
            }
            // Returns a copy of the keys, so callers can change the dictionary while walking the
            // list.
            return m_DictionarySerialization.Keys.ToList<System.Int32>();
        }
        public Dictionary<int, BinDatabase> GetAllData()
        {
            // Returns the live dictionary, which is null before ReadBin; changes made through it
            // are what WriteBin saves.
            return m_DictionarySerialization;
        }
        //移除数据
        public bool RemoveData(System.Int32 szName)
        {
            if (m_DictionarySerialization == null)
            {
                return false;
            }
            if (!m_DictionarySerialization.ContainsKey(szName))
            {
                return false;
            }
            m_DictionarySerialization.Remove(szName);
            return true;
        }

        //清除数据
        public void ClearAll()
        {
            if (m_DictionarySerialization == null)
            {
                return;
            }
            m_DictionarySerialization.Clear();
        }

        //释放内存
        public void Dispose()
        {
            // Only empties the in-memory dictionary; nothing is written to the file.
            ClearAll();
        }
    }
    
    #region DATETIME
    /// <summary>
    /// Static helpers for formatting and converting DateTime values; the second counts start at the
    /// Unix epoch, read as local time.
    /// </summary>
    public class DALRIVANDateTime
    {
        /// <summary>
        /// Both bounds are parsed with the current culture on every access, so each read builds a
        /// new DateTime.
        /// </summary>
        public static System.DateTime MaxValue { get { return System.DateTime.Parse("3000-01-01"); } }

        public static System.DateTime MinValue { get { return System.DateTime.Parse("1900-01-01"); } }

        /// <summary>
        /// Gives an empty string for dates not later than the cutoff. Otherwise it gives a stamp
        /// usable in file names, with the time in brackets and dots instead of colons, so 14:07:09
        /// becomes [14.07.09].
        /// </summary>
        public static string GetDateTimeFileName( DateTime DateTime )
        {
            //yyyy-MM-dd[HH.mm.ss]
            if (DateTime > System.DateTime.Parse("1980-01-01"))
                return DateTime.ToString("yyyy-MM-dd[HH.mm.ss]");
            else
                return string.Empty;
        }

        /// <summary>
        /// Same cutoff as GetDateTimeFileName, with the usual colon-separated time.
        /// </summary>
        public static string GetDateTimeString(DateTime DateTime)
        {
            if (DateTime > System.DateTime.Parse("1980-01-01"))
                return DateTime.ToString("yyyy-MM-dd HH:mm:ss");
            else
                return string.Empty;
        }

        public static bool GetWeekDateRange(int Year, int Week, out DateTime BgnDate, out DateTime EndDate)
        {
            // Both outputs stay MinValue when false is returned for a negative year or a week
            // below 1.
            BgnDate = DateTime.MinValue;
            EndDate = DateTime.MinValue;
            if (Year < 0) return false;
            if (Week < 1) return false;

            // Jan 1 plus (Week-1)*7 days, then back to that week's Monday, with Sunday counted as 7.
            // For 2024, week 1 gives Jan 1 to Jan 7. Year 0 passes the check, but the DateTime
            // constructor throws for it.
            DateTime date = new DateTime(Year, 1, 1);
            date = date.AddDays((Week - 1) * 7);
            BgnDate = date.AddDays(1 - (int)(date.DayOfWeek == 0 ? 7 : (int)date.DayOfWeek));
            EndDate = BgnDate.AddDays(6);
            return true;
        }

        public static int YearOfWeek(DateTime InTime)
        {
            // Weeks run Monday to Sunday, and week 1 is the one that holds Jan 1, as in GetWeekDateRange:
            // ceil((DayOfYear + days from that week's Monday to Jan 1)/7). For 2023-01-01, a Sunday,
            // this gives 1, and 2023-01-02 to 2023-01-08 give 2.
            int iWeek = 0;
            // iJan1 is Jan 1's offset from Monday: Monday gives (1+6)%7 = 0 and Sunday gives
            // (0+6)%7 = 6.
            int iJan1 = ((int)InTime.AddDays(1 - InTime.DayOfYear).DayOfWeek + 6) % 7;
            iWeek += (InTime.DayOfYear + iJan1) / 7;
            iWeek += ((InTime.DayOfYear + iJan1) % 7) > 0 ? 1 : 0;
            return iWeek;
        }


        

        /// <summary>
        /// Zero is treated as no time and gives an empty string.
        /// </summary>
        public static string ConvertUtcTimeSecToCurZoneTimeString(uint UtcTimeSec)
        {
            if (UtcTimeSec == 0)
                return string.Empty;
            return ConvertUtcTimeSecToCurZoneTime(UtcTimeSec).ToString("yyyy-MM-dd HH:mm:ss");
        }


        public static System.DateTime ConvertUtcTimeSecToCurZoneTime(uint UtcTimeSec)
        {
            // UTC to Cur TimeZones Offset 转换为本地时间
            double dOffset = (System.DateTime.Now - System.DateTime.UtcNow).TotalHours + 0.0001f;

            // The offset is the one in effect at call time, whatever day the seconds fall on. At
            // UTC+8, 86400 gives the day after the epoch at 08:00, plus about 0.36 s from the
            // 0.0001 h added.
            System.DateTime converRet = System.DateTime.Parse("1970-01-01");
            converRet = converRet.AddSeconds(UtcTimeSec);
            return converRet.AddHours(dOffset);
       
        }

        /// <summary>
        /// Like Api.ConvertCurZoneTimeToTimeSec but as uint: it rounds to the nearest second and
        /// throws OverflowException for times before the epoch or beyond 4294967295 seconds.
        /// </summary>
        public static uint ConvertCurZoneTimeToTimeSec(System.DateTime CurZoneTime)
        {
            double dTotalsec = (CurZoneTime - System.DateTime.Parse("1970-01-01")).TotalSeconds;
            return Convert.ToUInt32(dTotalsec);
        }


        public static uint ConvertCurZoneTimeToUtcTimeSec(System.DateTime CurZoneTime)
        {
            // UTC to Cur TimeZones Offset 
            double dOffset = (System.DateTime.Now - System.DateTime.UtcNow).TotalSeconds;

            // Subtracts the current offset in seconds, so at UTC+8 a local time of 08:00 on the
            // epoch day gives 28800 - 28800 = 0.
            return Convert.ToUInt32((CurZoneTime - System.DateTime.Parse("1970-01-01")).TotalSeconds - dOffset);
        }





    }
    #endregion
}
