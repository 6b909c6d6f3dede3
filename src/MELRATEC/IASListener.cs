/*
 * Keeps one ad listener alive across scene loads and subscribes it to the IAS ad events while it
 * is enabled. When an ad arrives and the scene has an object named "Ad", it sends an analytics
 * event with the ad URL and the current level name. It then puts the ad image on that object's
 * GUITexture. The other events only log, and only when m_debug is set.
 */
using MELRATEC.Events;
using UnityEngine;
using System;

namespace MELRATEC {

    public class IASListener : MonoBehaviour {

        [SerializeField]
        bool m_debug;

        /// <summary>
        /// Static, so it outlives scene loads; the first instance to wake sets it, and any later
        /// copy destroys its own GameObject.
        /// </summary>
        private static bool instanceFound = false;

        void Awake() {
            if (instanceFound) {
                Destroy(gameObject);
                return;
            }
            instanceFound = true;
            DontDestroyOnLoad(this);
        }

        /// <summary>
        /// Each subscription is removed in OnDisable, so a disabled or destroyed listener stops
        /// getting ad callbacks.
        /// </summary>
        void OnEnable() {
            IAS.OnAdFailedToLoad += OnAdFailedToLoad;
            IAS.OnAdReceived += OnAdReceived;
            IAS.OnAdHidden += OnAdHidden;
            IAS.OnAdShown += OnAdShown;
        }

        void OnDisable() {
            IAS.OnAdFailedToLoad -= OnAdFailedToLoad;
            IAS.OnAdReceived -= OnAdReceived;
            IAS.OnAdHidden -= OnAdHidden;
            IAS.OnAdShown -= OnAdShown;

        }

        private void OnAdReceived(object sender, EventAdArgs args) {
            if (m_debug) {
                Debug.Log(string.Format("Ad received: {0}", args.AdInfo));
            }

            if (GameObject.Find("Ad")) {
                Analytics.gua.sendEventHit("Internal Advertisements", "AdShown", IAS.Instance.LoadedAdInfo.AdUrl + " - " + Application.loadedLevelName);
                GameObject tempAd = GameObject.Find("Ad");
                GUITexture tempTexture = tempAd.GetComponent<GUITexture>();
                tempTexture.texture = args.Image;
            }
        }

        private void OnAdFailedToLoad(object sender, EventArgs args) {
            if (m_debug) {
                Debug.Log("Ad failed to load");
            }
        }

        private void OnAdShown(object sender, EventArgs args) {
            if (m_debug) {
                Debug.Log("Ad shown");
            }
        }

        private void OnAdHidden(object sender, EventArgs args) {
            if (m_debug) {
                Debug.Log("Ad hidden");
            }
        }
    }
}
