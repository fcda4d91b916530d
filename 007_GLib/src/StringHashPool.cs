/*
 * Gives strings case-insensitive int hashes from a djb2-style hash whose seed is 5381 plus an
 * offset. InitPool(string[]) hashes a list of strings and records each hash value that two
 * different strings reach as a conflict. GetHash retries with offset 1, 2 and so on while the hash
 * is in that conflict set. GetSerializeData saves the set, and InitPool(List<int>) restores it
 * without rehashing.
 */
using UnityEngine;
using System.Collections.Generic;

public class StringHashPool
{
    //string 冲突使用正常hash结果查询
    private HashSet<int> m_ConflitHashes;

    public void InitPool(string[] strs)
    {
        m_ConflitHashes = new HashSet<int>();
        Dictionary<int, string> hashPool = new Dictionary<int, string>();
        List<string> tempList = new List<string>(strs.Length);
        HashSet<string> seenStrs = new HashSet<string>();
        for (int i = 0; i < strs.Length; i++)
        {
            // Duplicates are dropped ignoring case, keeping the first spelling; "Abc" followed by
            // "ABC" keeps only "Abc".
            if (seenStrs.Add(strs[i].ToLower()))
            {
                tempList.Add(strs[i]);
            }
        }

        int offset = 0;
        while (tempList.Count > 0)
        {
            // The list works as a queue: a string pushed out by a conflict is appended to it and
            // hashed again from offset 0.
            string str = tempList[0];
            offset = 0;
            int hash = Hash(str, offset++);
            //发生冲突则hash2算法计算
            while (hashPool.ContainsKey(hash))
            {
                //记录冲突
                Debug.Log("Conflict detected! str1:" + str + ";str2:" + hashPool[hash] + ";hash:" + hash.ToString());
                //第二种算法
                if (!m_ConflitHashes.Contains(hash))
                {
                    //进入冲突表的都是要存储的
                    tempList.Add(hashPool[hash]);
                    // The key stays in hashPool with a null value, so any later string reaching
                    // this hash keeps moving to the next offset.
                    hashPool[hash] = null;
                    m_ConflitHashes.Add(hash);
                }
                hash = Hash(str, offset++);
            }
            hashPool.Add(hash, str);
            tempList.Remove(str);
        }
    }

    public void InitPool(List<int> serializedDatas)
    {
        m_ConflitHashes = new HashSet<int>();
        for (int i = 0; i < serializedDatas.Count; i++)
        {
            m_ConflitHashes.Add(serializedDatas[i]);
        }
    }

    public List<int> GetSerializeData()
    {
        List<int> retList = new List<int>(m_ConflitHashes.Count);
        foreach (int value in m_ConflitHashes)
        {
            retList.Add(value);
        }
        return retList;
    }

    private int Hash(string str, int offset = 0)
    {
        // Each step computes hash * 33 + lowercased char; int overflow wraps in C#'s default
        // unchecked context, and the offset only changes the seed.
        int hash = 5381 + offset;
        for (int i = 0; i < str.Length; i++)
        {
            hash = (hash << 5) + hash + char.ToLower(str[i]);
        }

        return hash;
    }

    private int FindHash(string path, int offset = 0)
    {
        // The recursion goes one level deeper for each consecutive offset whose hash is in the
        // conflict set.
        int hash = Hash(path, offset);
        if (m_ConflitHashes.Contains(hash))
        {
            return FindHash(path, offset + 1);
        }
        else
        {
            return hash;
        }
    }

    public int GetHash(string str)
    {
        return FindHash(str);
    }
}
