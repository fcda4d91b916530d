/*
 * Adds a new CoroutineHolder component to the given GameObject and returns it; a null GameObject
 * gives null, and ownerName is not used.
 */
using UnityEngine;

public class CoroutineHolder : MonoBehaviour 
{
    public static CoroutineHolder CreateNewHolder(GameObject attachedGameObject, string ownerName = null)
    {
        CoroutineHolder ch = null;
        if(attachedGameObject != null)
        {
            ch = attachedGameObject.AddComponent<CoroutineHolder>();
        }
        return ch;
    }
}
