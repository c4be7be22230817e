/*
 * Fits UI panels to a screen area by rewriting their anchors, leaving a margin for a banner. The
 * last instance to run Awake becomes the static current one, and the static Refresh and
 * CorrectPanelSize act through it. ExecuteInEditMode makes the Start refresh run in the editor
 * too.
 */
using System;
using UnityEngine;

namespace GameEventSystem.GameEvents.WorldOfRaptors.Scripts.UI
{
    [ExecuteInEditMode]
    public class UICorrector : MonoBehaviour
    {
        [SerializeField]
        private RectTransform[] panels;
        private static UICorrector current;
        private Rect lastSafeArea = new Rect(0f, 0f, 0f, 0f);
        /// <summary>
        /// Extra reach added to each panel's top anchor; it is set to zero once the area spans the
        /// full screen height and stays zero afterwards.
        /// </summary>
        private float anchorOffsetMaxY = 0.013f;
        
        #region Core methods
        private Rect GetSafeArea()
        {
            var x = 0f;
            var y = 0f;
            var width = Screen.width;
            var height = Screen.height;
            return new Rect(x, y, width, height);
        }

        void Awake()
        {
            current = this;
        }

        private void Start()
        {
            Refresh();
        }

        public static void Refresh()
        {
            if (current == null) return;
            current.RefreshSizeOfPanelsArray();
            Canvas.ForceUpdateCanvases();
        }

        public static void CorrectPanelSize(RectTransform panel)
        {
            // Reads current without a null check, so an instance must have run Awake first.
            var area = current.GetSafeArea();
            var sizeBanner = current.GetBannerSize();
            
            current.SetNewValuesForPanel(area, panel, sizeBanner);
        }

        private void SetNewValuesForPanel(Rect area,RectTransform panel, float sizeBanner)
        {
            Vector2 anchorMax = area.position + area.size;
            
            anchorMax.x /= Screen.width;
            anchorMax.y /= Screen.height;
            // Example: a 1080x1920 screen with area (0,0,1080,1920) gives anchorMax (1,1); a
            // 96-pixel banner would give heightPer 0.05, so anchorMin y becomes 0.05.
            var heightPer = sizeBanner /  Screen.height;
            
            panel.anchorMin = new Vector2(0, 1f - anchorMax.y + heightPer);

            if (Math.Abs(area.height - Screen.height) < 1f)
            {
                anchorOffsetMaxY = 0.0f;
            }
            panel.anchorMax = new Vector2(anchorMax.x, anchorMax.y + anchorOffsetMaxY );
        }

        private void RefreshSizeOfPanelsArray()
        {
            var area = GetSafeArea();
            float sizeBanner = GetBannerSize();
            
            for (int i = 0; i < panels.Length; i++)
            {
                // The Unity bool check skips unassigned or destroyed entries; inactive panels keep
                // their old anchors.
                if (!panels[i]) continue;
                if (!panels[i].gameObject.activeInHierarchy) continue;
                
                SetNewValuesForPanel(area, panels[i], sizeBanner);
            }
        }

        private float GetBannerSize()
        {
            return 0.0f;
        }
        
        int CalculateBannerHeight()
        {
            return 0;
        }
        #endregion
    }
}
