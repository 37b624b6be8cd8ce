/*
 * Builds one Scene, hooks console lines to the navbar and glow-button click events, then walks
 * each component through a few inputs. Each Step moves the shared tween clock on by its seconds
 * before printing, so a line shows everything started by the calls above it. A Step of 0 seconds
 * shows only what the calls did at once.
 */
using System;
using UIComponents.ReusableComponents;
using UnityEngine.EventSystems;

// Plays one short session on the scene, printing after each step what a person would see.
var scene = new Scene();
// OnClickEvent is reached through the class, so this line prints for a click on either tab.
NavbarButton.OnClickEvent += () => Console.WriteLine("navbar: click event");
scene.Glow.OnClick.AddListener(() => Console.WriteLine("glow button: click event"));
var pointer = new PointerEventData();

// Scene.Run turns seconds into frames of 1/60 s, rounded, so 0.3 runs 18 frames and 0 runs none.
void Step(string what, float seconds, Func<string> seen)
{
    Scene.Run(seconds);
    Console.WriteLine($"{what}: {seen()}");
}

string Tabs() => $"shop open {scene.Shop.Root.activeSelf}, tab {scene.ShopTab.Text.color} highlight {scene.ShopTab.Highlight.color.a:0.0}; "
    + $"settings open {scene.Settings.Root.activeSelf}, tab {scene.SettingsTab.Text.color} highlight {scene.SettingsTab.Highlight.color.a:0.0}";
scene.ShopTab.OnClick();
Step("shop tab clicked", 0.3f, Tabs);
scene.SettingsTab.OnHover();
Step("settings tab hovered", 0.2f, Tabs);
scene.SettingsTab.OnClick();
Step("settings tab clicked", 0.3f, Tabs);

// The sound button is driven through its EventTrigger, the way a pointer would reach it.
EventTrigger trigger = scene.SoundButton.GetComponent<EventTrigger>();
trigger.OnPointerEnter(pointer);
trigger.OnPointerClick(pointer);
Step("sound button hovered and clicked", 0, () => $"{scene.SoundButton.HoverType}, {scene.SoundButton.ClickType}");

string Artwork() => $"black-and-white {scene.Artwork.ActivatedBGBlackWhite.color.a:0.0}, activated {scene.Artwork.ActivatedBG.color.a:0.0}";
Step("artwork at start", 0.1f, Artwork);
scene.Artwork.OnHover();
Step("artwork hovered", 0.3f, Artwork);
scene.Artwork.OnUnHover();
scene.Artwork.UpdateSelectedDisplay(true);
Step("artwork left and selected", 0.3f, Artwork);

Popup popup = scene.Popup;
string Popup() => $"shown {popup.Root.activeSelf}, alpha {popup.CanvasGroup.alpha:0.00}; dark {popup.DarkBG.gameObject.activeSelf} "
    + $"{popup.DarkBG.color.a:0.00}; blur {popup.BlurBG.gameObject.activeSelf} {popup.BlurBG.material.GetFloat("_Size"):0.00}";
popup.Open();
// The second Step prints 0.4 s after Open, past the 0.3 s the tests allow for opening.
Step("popup opening", 0.1f, Popup);
Step("popup open", 0.3f, Popup);
popup.Close();
Step("popup closed", 0.5f, Popup);
popup.Open();
// QuickClose follows Open with no frame between them.
popup.QuickClose();
Step("popup opened and quick closed", 0, Popup);

string Indicator() => $"alpha {scene.Indicator.Graphic.color.a:0.00}";
scene.Indicator.Activate(true);
Step("indicator activated, one second on", 1, Indicator);
// These 1.5 more seconds put the indicator 2.5 s after Activate.
Step("two and a half seconds on", 1.5f, Indicator);
scene.Indicator.Activate(false);
Step("indicator stopped, a second on", 1, Indicator);

GlowButton glow = scene.Glow;
string Glow() => $"_GradientSize {glow.TargetGraphic.GlowMat.GetFloat("_GradientSize"):0.0}, "
    + $"_OutlineWidth {glow.TargetGraphic.GlowMat.GetFloat("_OutlineWidth"):0.0}, disabled shown {glow.DisabledBG.activeSelf}";
glow.OnPointerEnter(pointer);
glow.OnPointerDown(pointer);
Step("glow button hovered and pressed", 0.3f, Glow);
glow.OnPointerUp(pointer);
glow.OnPointerClick(pointer);
glow.OnPointerExit(pointer);
Step("glow button released, clicked and left", 0.3f, Glow);
glow.Enable(false);
glow.OnPointerEnter(pointer);
glow.OnPointerClick(pointer);
Step("glow button disabled, hovered and clicked", 0.3f, Glow);
