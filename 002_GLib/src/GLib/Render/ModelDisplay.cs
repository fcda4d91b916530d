/*
 * Normalizes a model's displayed size. Config fits a box collider around all child renderers, then
 * multiplies the local scale so the largest side of the mesh bounds moves to ModelMinSize or
 * ModelMaxSize when it lies outside that range, and records the result as InitScale. Each
 * measuring method moves the object to the origin with no rotation, reads the renderer bounds and
 * then restores the saved pose. This makes the world-space bounds line up with the object's own
 * axes while measuring.
 */
using GLib.Common;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.Render
{
    public class ModelDisplay : MonoBehaviour
    {
        private GameObject m_GameItem;
        public float ScaleSpeed = 0.2f;
        [Header("初始化时模型的最小空间")]
        public float ModelMinSize = 0.2f;
        [Header("初始化时模型的最大空间")]
        public float ModelMaxSize = 0.2f;
        private Vector3 m_initScale;
        /// <summary>
        /// Local scale after Config's resize; it stays zero until Config runs.
        /// </summary>
        public Vector3 InitScale
        {
            get
            {
                return m_initScale;
            }
        }
        private float SizeCoefficient = 1;

        public void DisPlay()
        {
            Config(this.gameObject);
        }

        /// <summary>
        /// 通过代码处理模型缩放问题
        /// </summary>
        /// <param name="varModel"></param>
        public void Config(GameObject varModel)
        {
            m_GameItem = varModel;

            // The collider is fitted before the resize, at unit scale. BoxCollider center and size
            // are local, so the collider grows with the later scale change.
            AddBoxCollider(m_GameItem.transform);

            SizeCoefficient = GetModelScale(m_GameItem.transform);

            m_GameItem.transform.localScale *= SizeCoefficient; // 展示的尺寸 1
            m_initScale = m_GameItem.transform.localScale;
        }

        /// <summary>
        /// Fits a box around all renderers under varParent and puts it on varGame. IsCom true
        /// always adds a new collider, and false reuses one if it exists. The collider is left
        /// disabled, and varGame ends at varParent's saved position and rotation.
        /// </summary>
        protected BoxCollider AddBoxCollider(Transform varParent, GameObject varGame, bool IsCom)
        {
            Vector3 varParentPos = varParent.position;
            Quaternion varParentRotate = varParent.rotation;
            Vector3 varParentScale = varParent.localScale;
            varParent.position = Vector3.zero;
            varParent.rotation = Quaternion.Euler(Vector3.zero);

            varGame.transform.position = Vector3.zero;
            varGame.transform.rotation = varParentRotate;

            Vector3 center = Vector3.zero;
            Renderer[] renders = varParent.GetComponentsInChildren<Renderer>();
            foreach (Renderer render in renders)
            {
                center += render.bounds.center;
            }
            // The bounds start as a zero-size box at the average renderer center, and every
            // renderer's bounds are then encapsulated into it.
            center /= renders.Length;

            Bounds bounds = new Bounds(center, Vector3.zero);
            foreach (Renderer render in renders)
            {
                Bounds lr = render.bounds;
                bounds.Encapsulate(lr);
            }
            BoxCollider box = new BoxCollider();
            if (IsCom)
            {
                box = varGame.gameObject.AddComponent<BoxCollider>();
                // varParent is at the origin at this point, so this is the world center of the
                // bounds.
                box.center = bounds.center - varParent.position;
                box.size = bounds.size;
            }
            else
            {
                box = varGame.gameObject.GetComponent<BoxCollider>();
                if (box == null)
                {
                    box = varGame.gameObject.AddComponent<BoxCollider>();
                }
                box.center = bounds.center - varParent.position;
                box.size = bounds.size;

            }

            box.enabled = false;
            varParent.position = varParentPos;
            varParent.rotation = varParentRotate;
            varGame.transform.position = varParentPos;
            varGame.transform.rotation = varParentRotate;

            return box;
        }

        /// <summary>
        /// 建立包围盒
        /// </summary>
        private void AddBoxCollider(Transform varTranform)
        {
            Vector3 varPos = varTranform.position;
            Quaternion varRotate = varTranform.rotation;
            Vector3 varSacle = varTranform.localScale;


            varTranform.transform.position = Vector3.zero;
            varTranform.transform.rotation = Quaternion.Euler(Vector3.zero);
            // Scale is reset too, so the world bounds read here are already in the object's local
            // units.
            varTranform.transform.localScale = Vector3.one;

            Vector3 center = Vector3.zero;
            Vector3 maxPos = Vector3.zero;
            Vector3 min = Vector3.zero;
            var renders = varTranform.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < renders.Length; i++)
            {
                var tempPos = renders[i].bounds.center;
                // The first renderer seeds both trackers. Afterwards "min" holds the largest
                // center on each axis and maxPos the smallest, and each value is checked against
                // the upper bound before the lower.
                if (i == 0)
                {
                    maxPos = tempPos;
                    min = tempPos;
                    continue;
                }
                else
                {
                    if (tempPos.x > min.x) { min.x = tempPos.x; }
                    else if (tempPos.x < maxPos.x) { maxPos.x = tempPos.x; }

                    if (tempPos.y > min.y) { min.y = tempPos.y; }
                    else if (tempPos.y < maxPos.y) { maxPos.y = tempPos.y; }

                    if (tempPos.z > min.z) { min.z = tempPos.z; }
                    else if (tempPos.z < maxPos.z) { maxPos.z = tempPos.z; }

                }
            }
            // The midpoint of the extreme renderer centers lies within the union of the renderer
            // bounds, so the encapsulation below yields just that union.
            center = (maxPos + min) / 2;

            Bounds bounds = new Bounds(center, Vector3.zero);
            foreach (Renderer render in renders)
            {
                Bounds lr = render.bounds;
                bounds.Encapsulate(lr);
            }

            BoxCollider box = varTranform.GetComponent<BoxCollider>();
            if (box == null) box = varTranform.gameObject.AddComponent<BoxCollider>();
            box.center = bounds.center;
            box.size = bounds.size;

            box.enabled = true;
            varTranform.position = varPos;
            varTranform.rotation = varRotate;
            varTranform.localScale = varSacle;
        }

        private Vector3 GetGameObjectSize(Transform varTranform)
        {
            Vector3 varPos = varTranform.position;
            Quaternion varRotate = varTranform.rotation;
            Vector3 varSacle = varTranform.localScale;


            // Scale is not reset here, so the measured size includes the current local scale that
            // Config multiplies.
            varTranform.transform.position = Vector3.zero;
            varTranform.transform.rotation = Quaternion.Euler(Vector3.zero);
            Vector3 center = Vector3.zero;
            MeshRenderer[] renders = varTranform.GetComponentsInChildren<MeshRenderer>();
            foreach (MeshRenderer render in renders)
            {
                center += render.bounds.center;
            }
            center /= renders.Length;

            Bounds bounds = new Bounds(center, Vector3.zero);
            foreach (MeshRenderer render in renders)
            {
                Bounds lr = render.bounds;
                bounds.Encapsulate(lr);
            }

            varTranform.position = varPos;
            varTranform.rotation = varRotate;
            varTranform.localScale = varSacle;

            return bounds.size;
        }

        private float GetModelScale(Transform varTranform)
        {
            Vector3 modelSize = GetGameObjectSize(varTranform);
            float x = modelSize.x;
            float y = modelSize.y;
            float z = modelSize.z;

            float max = 0f;

            // Picks the largest of the three sides.
            if (x > y)
            {
                if (x < z)
                    max = z;
                else
                    max = x;
            }
            else
            {
                if (y > z)
                    max = y;
                else
                    max = z;
            }

            // A size that isn't positive, including NaN, leaves the scale unchanged.
            if (!(max > 0f))
            {
                return 1;
            }

            // Both defaults are 0.2, so this range is empty. A largest side of 0.5 gives 0.2 / 0.5
            // = 0.4, and 0.1 gives 0.2 / 0.1 = 2.
            if (max > ModelMinSize && max < ModelMaxSize)
            {
                return 1;
            }
            else if (max < ModelMinSize)
            {
                return ModelMinSize / max;
            }
            else
            {
                return ModelMaxSize / max;
            }
        }
    }
}
