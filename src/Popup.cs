/*
 * Animates a UI popup in and out with DOTween. Open switches on whichever of the dark, blur and
 * saturation backdrops are assigned and tweens them in, then activates Root and plays the entry
 * animation chosen by OpeningType. Close reverses the backdrops, deactivating each when its tween
 * completes, plays the matching exit and fades the CanvasGroup. After DisappearingDuration it
 * hides Root unless Open ran in the meantime. QuickClose hides the same objects at once without
 * any tweens.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Popup : MonoBehaviour
{
    [Header("Visual Elements")]
    public GameObject Root;
    public RectTransform ScaledRoot;
    public Image DarkBG;
    public Image SaturationBG;
    public Image BlurBG;
    public CanvasGroup CanvasGroup;

    [Header("Config")]
    public OpeningType OpeningType;
    public float AppearingDuration = .3f, DisappearingDuration = .2f;
    public float DarkBGOpacity;
    /// <summary>
    /// Multiplies the panel's width or height to give the slide offset; with -1 and a width of 400,
    /// SideSlide starts 400 units to the left.
    /// </summary>
    public float SideFactor = -1;
    
    /// <summary>
    /// Set by Open and cleared by Close and QuickClose; Close's delayed callback reads it so a
    /// reopen within the delay keeps Root active.
    /// </summary>
    protected bool _opened;

    public virtual void Open()
    {
        _opened = true;
        
        if (DarkBG)
        {
            DarkBG.gameObject.SetActive(true);
            // Stops a fade still running from Close, so its OnComplete cannot deactivate the
            // backdrop after it has just been reopened.
            DarkBG.DOKill();
            DarkBG.DOFade(DarkBGOpacity, AppearingDuration).From(0);
        }
        if (BlurBG)
        {
            BlurBG.gameObject.SetActive(true);
            BlurBG.material.DOKill();
            BlurBG.material.DOFloat(1, "_Size", AppearingDuration).From(0);
        }
        
        if (SaturationBG)
        {
            SaturationBG.gameObject.SetActive(true);
            SaturationBG.material.DOKill();
            SaturationBG.material.DOFloat(0.4f, "_Saturation", AppearingDuration).From(1);
        }
        
        Root.SetActive(true);

        switch (OpeningType)
        {
            // The two slide cases use a fixed 0.2 seconds rather than AppearingDuration.
            case OpeningType.Fade:
                CanvasGroup.DOFade(1f, AppearingDuration).From(0);
                break;
            case OpeningType.ExpandY:
                ScaledRoot.DOScaleY(1, AppearingDuration).SetEase(Ease.OutBack).From(0);
                break;
            case OpeningType.ExpandX:
                ScaledRoot.DOScaleX(1, AppearingDuration).SetEase(Ease.OutBack).From(0);
                break;
            case OpeningType.SideSlide:
                // Starts one panel width times SideFactor away from the current position and ends
                // at x 0; with x 0, width 300 and SideFactor -1 it moves from -300 to 0.
                ScaledRoot.DOAnchorPosX(0, .2f).From(ScaledRoot.anchoredPosition + new Vector2(ScaledRoot.rect.width * SideFactor, 0));
                break;
            case OpeningType.BottomSlide:
                ScaledRoot.DOAnchorPosY(0, .2f).From(ScaledRoot.anchoredPosition + new Vector2(0, ScaledRoot.rect.height * SideFactor));
                break;
        }
    }

    public virtual void Close()
    {
        _opened = false;
        
        if (DarkBG)
        {
            DarkBG.DOKill();
            DarkBG.DOFade(0, DisappearingDuration).OnComplete(() => DarkBG.gameObject.SetActive(false));
        }

        if (BlurBG)
        {
            BlurBG.DOKill();
            BlurBG.material.DOFloat(0, "_Size", DisappearingDuration).OnComplete(() => BlurBG.gameObject.SetActive(false));
        }
        
        if (SaturationBG)
        {
            SaturationBG.DOKill();
            SaturationBG.material.DOFloat(1, "_Saturation", DisappearingDuration).OnComplete(() => SaturationBG.gameObject.SetActive(false));
        }
        
        switch (OpeningType)
        {
            case OpeningType.ExpandY:
                // Shrinks to 0.01 rather than 0; Open sets the scale back by tweening from 0 to 1.
                ScaledRoot.DOScaleY(0.01f, DisappearingDuration);
                break;
            case OpeningType.ExpandX:
                ScaledRoot.DOScaleX(0.01f, DisappearingDuration);
                break;
            case OpeningType.SideSlide:
                // After the slide-out the position is reset to zero, so the next Open measures its
                // offset from the origin.
                ScaledRoot.DOAnchorPosX(ScaledRoot.anchoredPosition.x + ScaledRoot.rect.width * SideFactor, DisappearingDuration).OnComplete(() => ScaledRoot.anchoredPosition = Vector2.zero);
                break;
            case OpeningType.BottomSlide:
                ScaledRoot.DOAnchorPosY(ScaledRoot.rect.height * SideFactor, DisappearingDuration).OnComplete(() => ScaledRoot.anchoredPosition = Vector2.zero);
                break;
        }

        // Runs for every opening type, not only Fade, so each exit also fades out.
        CanvasGroup.DOFade(0f, DisappearingDuration);
        // After the fade-out the alpha is tweened back to 1 while Root is deactivated unless
        // reopened, so the group is opaque again for the next opening type.
        DOVirtual.DelayedCall(DisappearingDuration, () =>
        {
            CanvasGroup.DOFade(1f, DisappearingDuration);
            if (!_opened)
                Root.SetActive(false);
        });
        
    }
    
    /// <summary>
    /// Unlike Close, this leaves ScaledRoot's scale and position and the CanvasGroup alpha
    /// unchanged.
    /// </summary>
    public void QuickClose()
    {
        if (DarkBG)
        {
            DarkBG.gameObject.SetActive(false);
        }
        
        if (SaturationBG)
        {
            SaturationBG.gameObject.SetActive(false);
        }

        if (BlurBG)
        {
            BlurBG.gameObject.SetActive(false);
        }
        
        Root.SetActive(false);
        _opened = false;
    }
}
