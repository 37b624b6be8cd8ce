/*
 * Creates a GameObject for each component and fills its fields as the Inspector would. An optional
 * callback can then change those fields before Awake, and then Start, is sent to every object in
 * creation order. Run moves time on by stepping DOTween frame by frame, so nothing animates
 * between calls to it.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UIComponents.MenuPanels;
using UIComponents.ReusableComponents;
using UnityEngine;
using UnityEngine.UI;

// Unity's part: a small scene wired as the Inspector would, woken with Awake and Start.
public class Scene
{
    /// <summary>
    /// Grey and Gold are each tab's base and highlight colors; the tests compare a selected tab's
    /// text and icon with Gold.
    /// </summary>
    public static readonly Color Grey = new Color(0.5f, 0.5f, 0.5f), Gold = new Color(1, 0.8f, 0);

    public UIPanel Menu, Shop, Settings;
    public NavbarButton ShopTab, SettingsTab;
    public ButtonSounds SoundButton;
    public ArtworkButton Artwork;
    public Popup Popup;
    public PulsatingIndicator Indicator;
    public GlowButton Glow;

    /// <summary>
    /// Every object Make creates, in order, so the constructor can wake them all.
    /// </summary>
    private readonly List<GameObject> _objects = new List<GameObject>();

    public Scene(Action<Scene> inspector = null)
    {
        Menu = Make<UIPanel>("Menu");
        Shop = Panel<UIPanel>("Shop");
        Settings = Panel<UIPanel>("Settings");
        ShopTab = Tab("ShopTab", Shop);
        SettingsTab = Tab("SettingsTab", Settings);
        Menu.NavbarButtons = new[] { ShopTab, SettingsTab };

        SfxManager sfx = Make<SfxManager>("SfxManager");
        sfx.AudioSource = sfx.gameObject.AddComponent<AudioSource>();
        sfx.HoverMain = new AudioClip { name = "hover-main" };
        sfx.HoverSecond = new AudioClip { name = "hover-second" };
        sfx.ClickMain = new AudioClip { name = "click-main" };
        sfx.ClickSecond = new AudioClip { name = "click-second" };
        SoundButton = Make<ButtonSounds>("SoundButton");
        SoundButton.HoverType = ButtonSoundType.Main;
        SoundButton.ClickType = ButtonSoundType.Second;

        Artwork = Make<ArtworkButton>("Artwork");
        Artwork.ActivatedBGBlackWhite = Make<Image>("ArtworkBlackWhite");
        Artwork.ActivatedBG = Make<Image>("ArtworkActivated");

        Popup = Panel<Popup>("Popup");
        Popup.DarkBG = Make<Image>("DarkBG", false);
        Popup.DarkBGOpacity = 0.6f;
        Popup.BlurBG = Make<Image>("BlurBG", false);
        Popup.BlurBG.material = new Material();

        Indicator = Make<PulsatingIndicator>("Indicator");
        Indicator.Graphic = Make<Image>("IndicatorDot");

        ImageOutline outline = Make<ImageOutline>("GlowOutline");
        outline.GlowMat = new Material();
        outline.GradientSize = 0.2f;
        outline.GlowWidth = 0.1f;
        Glow = Make<GlowButton>("GlowButton");
        Glow.OnClick = new GlowButton.CustomUIEvent();
        Glow.DisabledBG = Make<Image>("GlowDisabled", false).gameObject;
        Glow.TargetGraphic = outline;
        Glow.TransitionDurationIn = Glow.TransitionDurationOut = 0.2f;
        Glow.TransitionType = GlowButton.Transition.Both;
        Glow.GradientAmount = 0.8f;
        Glow.GlowAmount = 0.5f;

        // The callback runs after these defaults and before Awake, so a field it sets is already
        // in place when the components wake. The tests use it for VisibleAtStart, ActivateOnAwake
        // and OpeningType.
        inspector?.Invoke(this);
        // All objects get Awake before any gets Start; SfxManager.Instance, for one, is set in
        // Awake.
        _objects.ForEach(obj => obj.SendMessage("Awake"));
        _objects.ForEach(obj => obj.SendMessage("Start"));
    }

    // Runs frames of 1/60 s for the given time.
    public static void Run(float seconds)
    {
        // Negative or very small times give no frames; each frame passes the same 1/60 s as both
        // scaled and unscaled time.
        for (int frame = (int)Math.Round(seconds * 60); frame > 0; frame--)
            DOTween.ManualUpdate(1 / 60f, 1 / 60f);
    }

    private T Make<T>(string name, bool active = true) where T : Component
    {
        GameObject obj = new GameObject(name);
        // An inactive object is still sent Awake and Start, since GameObject.SendMessage here does
        // not look at activeSelf.
        obj.SetActive(active);
        _objects.Add(obj);
        return obj.AddComponent<T>();
    }

    private T Panel<T>(string name) where T : Popup
    {
        T panel = Make<T>(name);
        // The visible part is a separate Root, inactive until opened. The tests read its 400 by
        // 300 rect as the slide starts of -400 and -300.
        RectTransform root = Make<RectTransform>(name + "Root", false);
        root.rect = new Rect { width = 400, height = 300 };
        panel.Root = root.gameObject;
        panel.ScaledRoot = root;
        panel.CanvasGroup = root.gameObject.AddComponent<CanvasGroup>();
        return panel;
    }

    private NavbarButton Tab(string name, UIPanel panel)
    {
        NavbarButton tab = Make<NavbarButton>(name);
        tab.ParentPanel = Menu;
        tab.RelatedPanel = panel;
        tab.Text = Make<Text>(name + "Text");
        tab.Icon = Make<Image>(name + "Icon");
        tab.Highlight = Make<Image>(name + "Highlight");
        // Highlights start transparent, so no tab looks selected before a click.
        tab.Highlight.color.a = 0;
        tab.BaseColor = Grey;
        tab.HighlightColor = Gold;
        return tab;
    }
}
