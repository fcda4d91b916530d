/*
 * Serializable asset holding a list of records, each pairing an integer id with a path string.
 */
using System.Collections.Generic;
using UnityEngine;

public class AssetRecordsData : ScriptableObject
{
    public List<AssetRecord> assetRecords;
}

[System.Serializable]
public class AssetRecord
{
    public int id;
    public string path;
    public AssetRecord(int id, string path)
    {
        this.id = id;
        this.path = path;
    }
}
