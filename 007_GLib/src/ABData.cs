/*
 * ScriptableObject that stores asset-bundle metadata as int-keyed records. Each dependency record
 * keeps two dependency lists for a bundle: one used when loading by bundle and one used when
 * loading by asset. Each asset entry links an asset to its bundle, path, type, load flag and
 * dependent assets. A separate list holds path hashes.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class ABData : ScriptableObject
{
    [System.Serializable]
    public class DPRecord
    {
        public int AB;
        //通过AB加载的时候使用的AB列表
        public List<int> dpABs;

        //通过Asset加载的时候使用的AB列表
        public List<int> dpABsExt;
    }
    public enum LoadFlag : byte
    {
        None = 0,
        MultiSubAsset = 1,
    }
    public enum AssetType : byte
    {
        DEFAULT = 0,
        MESH = 1,
        SPRITE = 2,
    }
    [System.Serializable]
    public class AssetData
    {
        public AssetType assetType = AssetType.DEFAULT;
        public LoadFlag loadFlag = LoadFlag.None;
        public int asset;
        public int assetBundle;
        //Assets里的路径
        public string assetName;
        public int addressableID;
        public List<int> dpAssets;
    }
    
    //用于后期调整目录被调整用的目录Hash
    public List<int> pathHashData;
    public List<DPRecord> dpRecords;
    public List<AssetData> assetDatas;
}
