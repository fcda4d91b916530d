/*
 * Holds prefab references for a display's title, blood (two variants) and symbol sub-views. Only
 * the first instance to wake, guarded by a static flag, sets pool options for its four paths:
 * recycle mode off and maximum amounts of 30, 10, 10 and 5; later instances configure nothing.
 */
using GLib;
using UnityEngine;

public class DisplayInfoView : MonoBehaviour
{
    public ResourceRef titleEffectPrefab;


    public ResourceRef bloodEffectPrefab;

    public ResourceRef bloodMonsterEffectPrefab;

    public ResourceRef symbolEffectPrefab;

    static bool PrefabInited = false;

    public void Awake()
    {
        if (!PrefabInited)
        {
            PrefabInited = true;
            GSpawnPool.Instance.SetItemRecyleMode(titleEffectPrefab.path, false);
            GSpawnPool.Instance.SetItemRecyleMode(bloodEffectPrefab.path, false);
            GSpawnPool.Instance.SetItemRecyleMode(bloodMonsterEffectPrefab.path, false);
            GSpawnPool.Instance.SetItemRecyleMode(symbolEffectPrefab.path, false);

            GSpawnPool.Instance.SetGameObjectItemMaxAmount(titleEffectPrefab.path, 30);
            GSpawnPool.Instance.SetGameObjectItemMaxAmount(bloodEffectPrefab.path, 10);
            GSpawnPool.Instance.SetGameObjectItemMaxAmount(bloodMonsterEffectPrefab.path, 10);
            GSpawnPool.Instance.SetGameObjectItemMaxAmount(symbolEffectPrefab.path, 5);
        }
    }
}
