/*
 * Fires the SceneEventTrigger on the same object once, delayedTime seconds after Start, through
 * Invoke with the method name.
 */
using UnityEngine;
[RequireComponent(typeof(SceneEventTrigger))]
public class SceneEventTriggerAutoActiver : MonoBehaviour
{
    public float delayedTime = 0;

    private void Start()
    {
        this.Invoke("AutoActive", delayedTime);
    }

    private void AutoActive()
    {
        var trigger = GetComponent<SceneEventTrigger>();
        trigger.Trigge();
    }
}
