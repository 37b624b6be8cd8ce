/*
 * Drives an artwork button's two overlay images with DOTween fades: the black-and-white one
 * follows hover and the coloured one follows selection, and both start hidden unless
 * VisibleAtStart is set.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace UIComponents.ReusableComponents
{
    public class ArtworkButton : MonoBehaviour
    {
        public Image Frame;
        public Text Text;
        public Image ActivatedBGBlackWhite;
        public Image ActivatedBG;
        public bool VisibleAtStart;

        private void Start()
        {
            if (!VisibleAtStart)
            {
                // Zero-duration fades hide both overlays at startup so they appear only once
                // hovered or selected.
                ActivatedBGBlackWhite.DOFade(0, 0);
                ActivatedBG.DOFade(0, 0);
            }
        }

        public void OnHover()
        {
            // DOKill stops any fade still running on this image so it cannot fight the new one.
            ActivatedBGBlackWhite.DOKill();
            ActivatedBGBlackWhite.DOFade(1, 0.2f);
        }

        public void OnUnHover()
        {
            ActivatedBGBlackWhite.DOKill();
            ActivatedBGBlackWhite.DOFade(0, 0.2f);
        }

        public void UpdateSelectedDisplay(bool selected)
        {
            ActivatedBG.DOKill();
            ActivatedBG.DOFade(selected ? 1 : 0, 0.1f);
        }
    }
}
