/*
 * Applies fixed runtime settings on wake: vsync off so the 40 fps target takes effect, no
 * antialiasing or shadow cascades, 10-unit shadows, and the screen never sleeps.
 */
using UnityEngine;

public class GameStatus: MonoBehaviour
    {
        public GameStatus()
        {
        }

        private void Awake()
        {
            Application.targetFrameRate = 40;
            QualitySettings.vSyncCount = 0;
            QualitySettings.antiAliasing = 0;
            QualitySettings.shadowCascades = 0;
            QualitySettings.shadowDistance = 10f;
            Screen.sleepTimeout = -1;
        }

        private void Start()
        {
        }

        private void OnGUI()
        {
        }

        private GUIStyle style;
    }
