/*
 * When a collider enters this object's trigger, or Trigge is called, the trigger activates one
 * list of objects and then deactivates another. Null or empty lists are skipped.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneEventTrigger : MonoBehaviour
{
    public bool triggerOnce = true;
    public List<GameObject> gameObjectsNeedActive = null;
    public List<GameObject> gameObjectNeedDisable = null;
    public List<int> effectNeedPlay = null;
    public void OnTriggerEnter(Collider other)
    {
        OnSceneEventTrigged();
    }

    public void Trigge()
    {
        OnSceneEventTrigged();
    }

    private void OnSceneEventTrigged()
    {
        if (gameObjectsNeedActive != null && gameObjectsNeedActive.Count > 0)
        {
            foreach (var go in gameObjectsNeedActive)
            {
                go.SetActive(true);
            }
        }

        // Deactivation runs after activation, so an object listed in both lists ends up inactive.
        if (gameObjectNeedDisable != null && gameObjectNeedDisable.Count > 0)
        {
            foreach (var go in gameObjectNeedDisable)
            {
                go.SetActive(false);
            }
        }

        if (effectNeedPlay != null && effectNeedPlay.Count > 0)
        {
            foreach (var effectid in effectNeedPlay)
            {

            }
        }

        // Deactivating its own object stops further OnTriggerEnter calls until the object is
        // reactivated.
        if (triggerOnce)
        {
            gameObject.SetActive(false);
        }
    }
}
