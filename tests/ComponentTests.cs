/*
 * Each fact builds a fresh Scene, drives one component through its public calls or pointer
 * handlers, moves tween time on with Run and asserts on colors, alphas, material floats and active
 * flags. Tests that build two scenes advance both with a single Run, because the list of running
 * tweens is shared. Checks on eased or mid-tween floats use a precision of three decimals.
 */
using System;
using System.IO;
using UIComponents.ReusableComponents;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static Scene;

// Tweens, SfxManager.Instance and NavbarButton.ClickCheck are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ComponentTests
{
    private static readonly PointerEventData Pointer = new PointerEventData();

    [Fact]
    public void NavbarClickOpensItsPanelClosesTheOtherAndMarksTheSelectionUnlessRefused()
    {
        var scene = new Scene();
        int clicks = 0;
        // Plain assignment replaces any handler or check that an earlier test left on these static
        // hooks.
        NavbarButton.OnClickEvent = () => clicks++;
        // Clicks from ShopTab's object are refused. The asserts below expect that tab to open
        // nothing, count nothing and stay unlit, even after it is hovered.
        NavbarButton.ClickCheck = obj => obj != scene.ShopTab.gameObject;
        scene.ShopTab.OnClick();
        scene.ShopTab.OnHover();
        // A tab with no ParentPanel is expected to be ignored as well, so Settings stays closed.
        scene.SettingsTab.ParentPanel = null;
        scene.SettingsTab.OnClick();
        Run(0.3f);
        Assert.Equal(0, clicks);
        Assert.False(scene.Shop.Root.activeSelf);
        Assert.False(scene.Settings.Root.activeSelf);
        Assert.Equal(0, scene.ShopTab.Highlight.color.a);

        NavbarButton.ClickCheck = obj => true;
        scene.SettingsTab.ParentPanel = scene.Menu;
        scene.ShopTab.OnClick();
        Run(0.3f);
        // With Shop open, clicking Settings must close Shop. The 0.5 s wait gives Shop's close
        // time to end and hide its root.
        scene.SettingsTab.OnClick();
        Run(0.5f);
        Assert.Equal(2, clicks);
        Assert.True(scene.Settings.Root.activeSelf);
        Assert.False(scene.Shop.Root.activeSelf);
        Assert.Equal(Gold, scene.SettingsTab.Text.color);
        Assert.Equal(Gold, scene.SettingsTab.Icon.color);
        Assert.Equal(1, scene.SettingsTab.Highlight.color.a);
        Assert.Equal(0, scene.ShopTab.Highlight.color.a);
    }

    [Fact]
    public void NavbarHoverFadesHighlightToHalfAndBackButNotOnTheSelectedButton()
    {
        var scene = new Scene();
        // Shop is selected, so hovering and leaving it must keep its highlight at 1, while
        // hovering Settings fades its highlight to 0.5 within 0.2 s.
        scene.ShopTab.OnClick();
        scene.SettingsTab.OnHover();
        scene.ShopTab.OnHover();
        scene.ShopTab.OnUnHover();
        Run(0.2f);
        Assert.Equal(0.5f, scene.SettingsTab.Highlight.color.a, 3);
        Assert.Equal(1, scene.ShopTab.Highlight.color.a);

        scene.SettingsTab.OnUnHover();
        Run(0.2f);
        Assert.Equal(0, scene.SettingsTab.Highlight.color.a);
    }

    [Fact]
    public void ButtonSoundsPlayTheClipOfEachTypeThroughTheEventTrigger()
    {
        var output = new StringWriter();
        // The output is captured because PlayOneShot writes each clip name to the console.
        Console.SetOut(output);
        var scene = new Scene();
        EventTrigger trigger = scene.SoundButton.GetComponent<EventTrigger>();
        trigger.OnPointerEnter(Pointer);
        trigger.OnPointerClick(Pointer);
        // The types change after Start, and the expected output shows the new ones in use, so each
        // event reads the current type; None plays nothing.
        scene.SoundButton.HoverType = ButtonSoundType.Second;
        scene.SoundButton.ClickType = ButtonSoundType.None;
        trigger.OnPointerEnter(Pointer);
        trigger.OnPointerClick(Pointer);

        Assert.Equal("sound: hover-main\nsound: click-second\nsound: hover-second\n", output.ToString());
    }

    [Fact]
    public void ArtworkHidesItsOverlaysAtStartUnlessVisibleAndFadesThemOnHoverAndSelection()
    {
        var scene = new Scene();
        var visible = new Scene(s => s.Artwork.VisibleAtStart = true);
        Run(0.1f);
        Assert.Equal(0, scene.Artwork.ActivatedBGBlackWhite.color.a);
        Assert.Equal(0, scene.Artwork.ActivatedBG.color.a);
        Assert.Equal(1, visible.Artwork.ActivatedBG.color.a);

        scene.Artwork.OnHover();
        // Hover is expected to raise the black-and-white overlay and selection to raise the
        // activated overlay, both to 1 within 0.3 s.
        scene.Artwork.UpdateSelectedDisplay(true);
        Run(0.3f);
        Assert.Equal(1, scene.Artwork.ActivatedBGBlackWhite.color.a);
        Assert.Equal(1, scene.Artwork.ActivatedBG.color.a);

        scene.Artwork.OnUnHover();
        Run(0.3f);
        Assert.Equal(0, scene.Artwork.ActivatedBGBlackWhite.color.a);
    }

    [Fact]
    public void PopupOpenAnimatesEachOpeningTypeAndShowsItsBackgrounds()
    {
        foreach (OpeningType type in Enum.GetValues<OpeningType>())
        {
            var scene = new Scene(s =>
            {
                s.Popup.OpeningType = type;
                s.Popup.SaturationBG = s.Artwork.ActivatedBG;
                s.Popup.SaturationBG.material = new Material();
            });
            Popup popup = scene.Popup;
            RectTransform panel = popup.ScaledRoot;
            // The index is (int)type, so the order here and in the arrays below must match the
            // declaration order of OpeningType.
            Func<float>[] animated =
            {
                () => popup.CanvasGroup.alpha, () => panel.localScale.y, () => panel.localScale.x,
                () => panel.anchoredPosition.x, () => panel.anchoredPosition.y
            };
            popup.Open();
            // Right after Open, before any frame, the animated value already sits at its start;
            // for SideSlide that is index 3, -400, the negative of the root's width.
            Assert.Equal(new float[] { 0, 0, 0, -400, -300 }[(int)type], animated[(int)type]());
            Run(0.3f);
            Assert.Equal(new float[] { 1, 1, 1, 0, 0 }[(int)type], animated[(int)type](), 3);
            // Closing for only 0.1 s and then reopening checks that a popup reopened mid-close
            // still ends fully shown, with all its backgrounds.
            popup.Close();
            Run(0.1f);
            popup.Open();
            Run(0.3f);

            Assert.True(popup.Root.activeSelf);
            Assert.True(popup.DarkBG.gameObject.activeSelf && popup.BlurBG.gameObject.activeSelf && popup.SaturationBG.gameObject.activeSelf);
            Assert.Equal(0.6f, popup.DarkBG.color.a, 3);
            Assert.Equal(1, popup.BlurBG.material.GetFloat("_Size"), 3);
            Assert.Equal(0.4f, popup.SaturationBG.material.GetFloat("_Saturation"), 3);
        }
    }

    [Fact]
    public void PopupCloseAnimatesOutThenHidesAndResetsThePanel()
    {
        var scene = new Scene(s => s.Popup.OpeningType = OpeningType.SideSlide);
        Popup popup = scene.Popup;
        popup.Open();
        Run(0.3f);
        popup.Close();
        Run(0.1f);
        Assert.True(popup.Root.activeSelf);
        Assert.True(popup.DarkBG.gameObject.activeSelf);
        // 0.1 s into closing, the panel must still be shown and part-way out, strictly between
        // -400 and 0.
        Assert.InRange(popup.ScaledRoot.anchoredPosition.x, -399, -1);

        // By 0.25 s the close has ended: the root and backgrounds are hidden and the slide
        // position is back at 0.
        Run(0.15f);
        Assert.False(popup.Root.activeSelf);
        Assert.False(popup.DarkBG.gameObject.activeSelf);
        Assert.False(popup.BlurBG.gameObject.activeSelf);
        Assert.Equal(0, popup.ScaledRoot.anchoredPosition.x);

        Run(0.2f);
        // The canvas alpha is expected back at 1 by 0.45 s after Close.
        Assert.Equal(1, popup.CanvasGroup.alpha, 3);
    }

    [Fact]
    public void PopupQuickCloseHidesEverythingAtOnce()
    {
        var scene = new Scene();
        scene.Popup.Open();
        Run(0.3f);
        scene.Popup.QuickClose();
        Assert.False(scene.Popup.Root.activeSelf);
        Assert.False(scene.Popup.DarkBG.gameObject.activeSelf);
        Assert.False(scene.Popup.BlurBG.gameObject.activeSelf);
    }

    [Fact]
    public void IndicatorStaysStillUntilActivatedThenPulsesUntilStopped()
    {
        var scene = new Scene();
        // With ActivateOnAwake set, the second indicator pulses with no Activate call; after the
        // shared second its dot is at 1 while the first dot stays at 0.
        var awake = new Scene(s => s.Indicator.ActivateOnAwake = true);
        Run(1);
        Assert.Equal(0, scene.Indicator.Graphic.color.a);
        Assert.Equal(1, awake.Indicator.Graphic.color.a, 3);

        scene.Indicator.Activate(true);
        Run(1);
        Assert.Equal(1, scene.Indicator.Graphic.color.a, 3);
        Run(2);
        // After the stop, the dot is expected at 1 a second later, and a new Activate brings it to
        // 0 within a second.
        scene.Indicator.Activate(false);
        Run(1);
        Assert.Equal(1, scene.Indicator.Graphic.color.a, 3);
        scene.Indicator.Activate(true);
        Run(1);
        Assert.Equal(0, scene.Indicator.Graphic.color.a, 3);
    }

    [Fact]
    public void GlowButtonTweensItsMaterialOnPointerEventsAndInvokesOnClickUnlessDisabled()
    {
        var scene = new Scene();
        Material glow = scene.Glow.TargetGraphic.GlowMat;
        int clicks = 0;
        scene.Glow.OnClick.AddListener(() => clicks++);
        // Hover and press held for 0.3 s move _GradientSize and _OutlineWidth to GradientAmount
        // 0.8 and GlowAmount 0.5.
        scene.Glow.OnPointerEnter(Pointer);
        scene.Glow.OnPointerDown(Pointer);
        Run(0.3f);
        Assert.Equal(0.8f, glow.GetFloat("_GradientSize"), 3);
        Assert.Equal(0.5f, glow.GetFloat("_OutlineWidth"), 3);

        // While the button is disabled, DisabledBG shows, and each pointer call is expected to
        // leave the material unchanged and invoke no OnClick listener.
        scene.Glow.Enable(false);
        scene.Glow.OnPointerEnter(Pointer);
        scene.Glow.OnPointerDown(Pointer);
        scene.Glow.OnPointerUp(Pointer);
        scene.Glow.OnPointerClick(Pointer);
        scene.Glow.OnPointerExit(Pointer);
        Run(0.1f);
        Assert.True(scene.Glow.DisabledBG.activeSelf);
        Assert.Equal(0.8f, glow.GetFloat("_GradientSize"), 3);
        Assert.Equal(0.5f, glow.GetFloat("_OutlineWidth"), 3);
        Assert.Equal(0, clicks);

        // Once re-enabled, release, click and exit return both floats to their rest values of 0.2
        // and 0.1 and invoke OnClick once.
        scene.Glow.Enable(true);
        scene.Glow.OnPointerUp(Pointer);
        scene.Glow.OnPointerClick(Pointer);
        scene.Glow.OnPointerExit(Pointer);
        Run(0.3f);
        Assert.False(scene.Glow.DisabledBG.activeSelf);
        Assert.Equal(0.2f, glow.GetFloat("_GradientSize"), 3);
        Assert.Equal(0.1f, glow.GetFloat("_OutlineWidth"), 3);
        Assert.Equal(1, clicks);
    }

    [Fact]
    public void GlowBurstButtonIgnoresHoverAndWhenLeftWhilePressedEndsTheGlowAndIgnoresTheLaterRelease()
    {
        // In GlowBurst mode the button is pressed, left while still pressed, then released. At the
        // end the asserts expect _GradientSize at 0 and _OutlineWidth at its rest value of 0.1.
        var scene = new Scene(s => s.Glow.TransitionType = GlowButton.Transition.GlowBurst);
        Material glow = scene.Glow.TargetGraphic.GlowMat;
        scene.Glow.OnPointerEnter(Pointer);
        scene.Glow.OnPointerDown(Pointer);
        Run(0.2f);
        scene.Glow.OnPointerExit(Pointer);
        Run(0.1f);
        scene.Glow.OnPointerUp(Pointer);
        Run(0.1f);
        Assert.Equal(0, glow.GetFloat("_GradientSize"));
        Assert.Equal(0.1f, glow.GetFloat("_OutlineWidth"), 3);
    }
}
