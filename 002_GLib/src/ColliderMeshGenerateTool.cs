/*
 * Editor context-menu tool that gives this object a MeshCollider built from its descendants'
 * meshes. CombineMesh reuses or adds the collider, moves each child mesh into this object's local
 * space, merges them into one new mesh and assigns it as the collider's shared mesh, replacing any
 * mesh it had before.
 */
using UnityEngine;

public class ColliderMeshGenerateTool : MonoBehaviour
{
    public bool show = false;

    System.Collections.Generic.List<GameObject> mGameObjects = new System.Collections.Generic.List<GameObject>();

    System.Collections.Generic.List<GameObject> GetAllSceneObjectsWithInactive()
    {
        System.Collections.Generic.List<GameObject> rList = new System.Collections.Generic.List<GameObject>();
        Transform[] tmpAll = GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < tmpAll.Length; i++)
        {
            rList.Add(tmpAll[i].gameObject);
        }
        return rList;
    }

    [ContextMenu("Plugins/合并选择mesh")]
    void CombineMesh()
    {
        MeshCollider meshCollider = gameObject.GetComponent<MeshCollider>();
        if (meshCollider == null)
        {
            meshCollider = gameObject.AddComponent<MeshCollider>();
        }

        System.Collections.Generic.List<GameObject> gameObjects = GetAllSceneObjectsWithInactive();

        // Without the includeInactive flag, meshes on inactive objects are left out; this object's
        // own MeshFilter, if present, is included.
        MeshFilter[] meshFilters = gameObject.GetComponentsInChildren<MeshFilter>();
        CombineInstance[] combineInstances = new CombineInstance[meshFilters.Length];

        Matrix4x4 parentMatrix = gameObject.transform.worldToLocalMatrix;
        for (int i = 0; i < meshFilters.Length; i++)
        {
            MeshFilter m1 = meshFilters[i];
            MeshRenderer ren = m1.GetComponent<MeshRenderer>();
            if (ren == null) continue;
            combineInstances[i].mesh = m1.sharedMesh;
            // The root's world-to-local times the child's local-to-world maps child vertices into
            // root space, so a child 2 units right of an unrotated, unscaled root contributes
            // vertices shifted by 2 on x.
            combineInstances[i].transform = parentMatrix * m1.transform.localToWorldMatrix;
        }

        Mesh resultMesh = new Mesh();
        resultMesh.name = "temp";
        resultMesh.CombineMeshes(combineInstances, true);
        meshCollider.sharedMesh = resultMesh;
    }
}
