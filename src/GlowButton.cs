/*
 * A UI button that animates shader properties on the material of an ImageOutline in response to
 * pointer events. Hovering eases "_GradientSize" from the graphic's GradientSize to
 * GradientAmount, and leaving eases it back. Pressing eases "_OutlineWidth" from GlowWidth to
 * GlowAmount, and releasing or leaving eases it back. A click invokes OnClick. Each effect keeps
 * one tween and one flag, and starting a new tween kills the one already running. All five pointer
 * handlers return early while the button is disabled.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class GlowButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler,
    IPointerClickHandler, IPointerUpHandler
{

    public CustomUIEvent OnClick;

    public enum Transition
    {
        GradientScale,
        GlowBurst,
        Both,
        None
    }

    public GameObject DisabledBG;
    public ImageOutline TargetGraphic;
    public float TransitionDurationIn;
    public float TransitionDurationOut;
    public Transition TransitionType;
    [Range(-1f, 1f)] public float GradientAmount;
    [Range(0f, 1f)] public float GlowAmount;
    
    private bool _enabled = true;
    private Tween _glowTween;
    private Tween _gradientTween;
    /// <summary>
    /// Set when an ease-in tween starts and cleared when its ease-out starts. An ease-out only
    /// plays after a matching ease-in, so a pointer up with no prior press does nothing.
    /// </summary>
    private bool _gradient;
    private bool _glow;


    public void OnPointerEnter(PointerEventData eventData)
    {
        if (!_enabled)
        {
            return;
        }
        if (TransitionType == Transition.GradientScale || TransitionType == Transition.Both)
        {
            _gradient = true;
            // Killing the running tween first keeps two tweens from writing "_GradientSize" at
            // once. The new tween starts from GradientSize rather than the current shader value,
            // so re-entering during an ease-out jumps back to the base value.
            _gradientTween?.Kill();
            _gradientTween = DOVirtual.Float(TargetGraphic.GradientSize,
                GradientAmount, TransitionDurationIn, value => { TargetGraphic.GlowMat.SetFloat("_GradientSize", value); });
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (!_enabled)
        {
            return;
        }
        if (_gradient)
        {
            if (TransitionType == Transition.GradientScale || TransitionType == Transition.Both)
            {
                _gradient = false;
                _gradientTween?.Kill();
                // Starts at GradientAmount, not the current animated value. Leaving before the
                // ease-in finishes therefore snaps to the full amount and then eases down.
                _gradientTween = DOVirtual.Float(GradientAmount,
                    TargetGraphic.GradientSize
                    , TransitionDurationOut,
                    value => { TargetGraphic.GlowMat.SetFloat("_GradientSize", value); });
            }
        }
        
        // Leaving while pressed also releases the glow, so dragging off the button does not leave
        // it lit.
        if (_glow)
        {
            if (TransitionType == Transition.GlowBurst || TransitionType == Transition.Both)
            {
                _glow = false;
                _glowTween?.Kill();
                _glowTween = DOVirtual.Float(GlowAmount, TargetGraphic.GlowWidth, TransitionDurationOut,
                    value => { TargetGraphic.GlowMat.SetFloat("_OutlineWidth", value); });
            }
        }
    }


    public void OnPointerDown(PointerEventData eventData)
    {
        if (!_enabled)
        {
            return;
        }
        if (TransitionType == Transition.GlowBurst || TransitionType == Transition.Both)
        {
            _glow = true;
            _glowTween?.Kill();
            _glowTween = DOVirtual.Float(TargetGraphic.GlowWidth, GlowAmount,
                TransitionDurationIn, value => { TargetGraphic.GlowMat.SetFloat("_OutlineWidth", value); });
        }
    }

    

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!_enabled)
        {
            return;
        }
        if (_glow)
        {
            if (TransitionType == Transition.GlowBurst || TransitionType == Transition.Both)
            {
                _glow = false;
                _glowTween?.Kill();
                _glowTween = DOVirtual.Float(GlowAmount, TargetGraphic.GlowWidth,
                    TransitionDurationOut, value => { TargetGraphic.GlowMat.SetFloat("_OutlineWidth", value); });
            }
        }
    }


    
    public void OnPointerClick(PointerEventData eventData)
    {
        if (!_enabled)
        {
            return;
        }
        OnClick?.Invoke();
    }

    
    /// <summary>
    /// Only toggles the gate and the DisabledBG object. Running tweens and the _gradient and _glow
    /// flags are left as they are.
    /// </summary>
    public void Enable(bool enable)
    {
        _enabled = enable;
        DisabledBG.SetActive(!enable);
    }

    /// <summary>
    /// The concrete serializable subclass lets Unity show and save the event in the Inspector.
    /// </summary>
    [System.Serializable]
    public class CustomUIEvent : UnityEvent
    {    
    }
}
