/*
 * Exposes the component through a static Instance set in Awake and returns one of three assigned
 * UI objects by kind.
 */
using GLib;
using GLib.Common;
using GLib.Render;
using UnityEngine;
using UnityEngine.UI;

namespace GLib.Render {
    public class SceneGameUI : MonoBehaviour {
        public static SceneGameUI Instance;
        public GameObject m_coinObj;
        public GameObject m_diamondObj;
        public GameObject m_bagObj;

        void Awake() {
            // If several instances exist, the last one to wake overwrites this.
            Instance = this;
        }

        /// <summary>
        /// 按类型获得游戏UI
        /// </summary>
        /// <param name="kind">类型，1：金币，2：砖石，3：背包</param>
        public GameObject GetGameUIByKind(int kind) {
            // Kind 1 is coin, 2 diamond and 3 bag. Any other kind, such as 0 or 4, falls back to
            // the coin object.
            switch (kind) {
                case 1:
                    return m_coinObj;
                case 2:
                    return m_diamondObj;
                case 3:
                    return m_bagObj;
                default:
                    return m_coinObj;
            }
        }

        public void OnDestroy() {

        }
    }
}
