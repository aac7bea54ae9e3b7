/*
 * Maps the game's BubbleColor values to Unity colors with a chosen alpha, and exposes the named
 * colors it uses.
 */
using UnityEngine;

public class BobbleColor {

    /// <summary>
    /// Multiplying Color.black scales alpha too, so black2 is (0,0,0,0.2) and black5 is
    /// (0,0,0,0.5).
    /// </summary>
    public static Color black2 { get { return Color.black * 0.2f; } }
    public static Color black5 { get { return Color.black * 0.5f; } }
    public static Color white { get { return Color.white; } }
    public static Color navy { get { return new Color(0, 0, 1); } }
    public static Color red { get { return Color.red; } }
    public static Color yellow { get { return Color.yellow; } }
    public static Color purple { get { return new Color(1, 0, 1); } }
    public static Color green { get { return Color.green; } }
    public static Color skyBlue { get { return new Color(0, 1, 1); } }
    public static Color orange { get { return new Color(1, 0.5f, 0); } }


    public static Color GetColor(BubbleColor bubbleColor)
    {
        return BobbleColor.GetColor(bubbleColor, 1);
    }

    public static Color GetColor(BubbleColor bubbleColor, float alphe)
    {
        // Any BubbleColor without a case keeps this default of (0,0,0,0), so it comes back as
        // black with the requested alpha.
        Color c = new Color();
        switch (bubbleColor)
        {
            case BubbleColor.navy:
                c = navy;
                break;
            case BubbleColor.green:
                c = green;
                break;
            case BubbleColor.purple:
                c = purple;
                break;
            case BubbleColor.yellow:
                c = yellow;
                break;
            case BubbleColor.red:
                c = red;
                break;
            case BubbleColor.skyBlue:
                c = skyBlue;
                break;
            case BubbleColor.orange:
                c = orange;
                break;
        }
        // The given alpha always replaces the source alpha; for example, red with 0.5 gives
        // (1,0,0,0.5).
        c = new Color(c.r, c.g, c.b, alphe);
        return c;
    }
}
