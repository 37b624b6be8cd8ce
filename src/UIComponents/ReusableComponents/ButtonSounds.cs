/*
 * Plays interface sound effects for a button by wiring its EventTrigger at runtime: pointer enter
 * calls OnHover and pointer click calls OnClick, and each picks a clip from the shared SfxManager
 * according to its configured ButtonSoundType.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace UIComponents.ReusableComponents
{
    /// <summary>
    /// The attribute makes Unity add an EventTrigger alongside this component, so the GetComponent
    /// call in Awake finds one.
    /// </summary>
    [RequireComponent(typeof(EventTrigger))]
    public class ButtonSounds : MonoBehaviour
    {
        public ButtonSoundType HoverType;
        public ButtonSoundType ClickType;

        public void Awake()
        {
            EventTrigger eventTrigger = GetComponent<EventTrigger>();

            EventTrigger.Entry hoverEntry = new EventTrigger.Entry
            {
                eventID = EventTriggerType.PointerEnter
            };
            hoverEntry.callback.AddListener((eventData) => { OnHover(); });
            // The entries are appended to the trigger list, so triggers already set on the
            // component keep working alongside these.
            eventTrigger.triggers.Add(hoverEntry);

            EventTrigger.Entry clickEntry = new EventTrigger.Entry
            {
                eventID = EventTriggerType.PointerClick
            };
            clickEntry.callback.AddListener((eventData) => { OnClick(); });
            eventTrigger.triggers.Add(clickEntry);
        }

        public void OnHover()
        {
            // Main and Second select the HoverMain or HoverSecond clip; any other value plays
            // nothing.
            switch (HoverType)
            {
                case ButtonSoundType.Main:
                    SfxManager.Instance.PlaySfx(SfxManager.Instance.HoverMain);
                    break;
                case ButtonSoundType.Second:
                    SfxManager.Instance.PlaySfx(SfxManager.Instance.HoverSecond);
                    break;
            }
        }

        public void OnClick()
        {
            switch (ClickType)
            {
                case ButtonSoundType.Main:
                    SfxManager.Instance.PlaySfx(SfxManager.Instance.ClickMain);
                    break;
                case ButtonSoundType.Second:
                    SfxManager.Instance.PlaySfx(SfxManager.Instance.ClickSecond);
                    break;
            }

        }
    }
}
