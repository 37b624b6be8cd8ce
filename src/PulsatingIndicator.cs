/*
 * Builds a paused, endlessly looping sequence that fades Graphic from 0 to 1 and back, two seconds
 * per cycle; Activate plays or pauses it, and ActivateOnAwake starts it straight away.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PulsatingIndicator : MonoBehaviour
{
    public Graphic Graphic;
    public bool ActivateOnAwake;
    
    private Sequence _loop;
    
    private void Awake()
    {
        _loop = DOTween.Sequence();
        _loop.Append(Graphic.DOFade(1f, 1f).From(0).SetEase(Ease.InOutQuad));
        _loop.Append(Graphic.DOFade(0f, 1f).SetEase(Ease.InOutQuad));
        
        _loop.SetLoops(-1);
        _loop.Pause();
        
        if(ActivateOnAwake)
            Activate(true);
    }

    public void Activate(bool active)
    {
        if (active)
            _loop.Play();
        else
            _loop.Pause();
    }
}
