// Stand-in for TextMesh Pro's text option enums (TMPro): alignment, font style and overflow mode (TextMesh Pro's numbering).
namespace TMPro
{
    public enum TextAlignmentOptions
    {
        TopLeft = 257,
        Top = 258,
        Left = 513,
        Center = 514,
        Midline = 4098,
    }

    public enum FontStyles
    {
        Normal = 0,
        Bold = 1,
    }

    public enum TextOverflowModes
    {
        Overflow = 0,
    }
}
