/// <summary>
/// How a popup animates in: alpha, Y or X scale, X or Y slide.
/// </summary>
public enum OpeningType
{
    Fade,
    ExpandY,
    ExpandX,
    SideSlide,
    BottomSlide
}
