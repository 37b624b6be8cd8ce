/*
 * Picks a button's clip set: None plays nothing, Main or Second the matching clips.
 */
namespace UIComponents.ReusableComponents
{
    public enum ButtonSoundType
    {
        None,
        Main,
        Second
    }
}
