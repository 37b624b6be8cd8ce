using UnityEngine;
using UnityEngine.EventSystems;

namespace UIComponents.ReusableComponents
{
    /// <summary>
    /// EventTrigger is required so GetComponent in Awake always finds one.
    /// </summary>
    [RequireComponent(typeof(EventTrigger))]
    public class ButtonSounds : MonoBehaviour
    {
        public ButtonSoundType HoverType;
        public ButtonSoundType ClickType;

        public void Awake()
        {
            // Entries are appended at runtime, after any triggers set in the inspector, so those
            // still fire too.
            EventTrigger eventTrigger = GetComponent<EventTrigger>();

            EventTrigger.Entry entry = new EventTrigger.Entry
            {
                eventID = EventTriggerType.PointerEnter
            };
            entry.callback.AddListener((eventData) => { OnHover(); });
            eventTrigger.triggers.Add(entry);

            EventTrigger.Entry entry2 = new EventTrigger.Entry
            {
                eventID = EventTriggerType.PointerClick
            };
            entry2.callback.AddListener((eventData) => { OnClick(); });
            eventTrigger.triggers.Add(entry2);
        }

        public void OnHover()
        {
            // Sound types other than Main and Second play nothing.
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
