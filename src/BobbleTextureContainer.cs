/*
 * Holds the textures for every bubble and board object as public fields, and BobbleLevelContainer
 * keeps a reference to one. The plain, dyeing and expand groups each have one texture per color.
 * There is a single multicolor texture, and the two-color group has one field for each unordered
 * pair of the seven colors. The remaining fields are single textures for other objects such as
 * gold, crown, wood and bomb.
 */
using UnityEngine;

public class BobbleTextureContainer : MonoBehaviour {
    /// <summary>
    /// HideInInspector only hides these fields from the default Inspector; they remain serialized
    /// public fields. Color fields here and in the dyeing and expand groups follow the order navy,
    /// red, yellow, purple, green, skyBlue, orange, the same seven colors BobbleColor.GetColor
    /// handles.
    /// </summary>
    [HideInInspector]
    public Texture2D defulBubble_navy;
    [HideInInspector]
    public Texture2D defulBubble_red;
    [HideInInspector]
    public Texture2D defulBubble_yellow;
    [HideInInspector]
    public Texture2D defulBubble_purple;
    [HideInInspector]
    public Texture2D defulBubble_green;
    [HideInInspector]
    public Texture2D defulBubble_skyBlue;
    [HideInInspector]
    public Texture2D defulBubble_orange;

    [HideInInspector]
    public Texture2D dyeingBubble_navy;
    [HideInInspector]
    public Texture2D dyeingBubble_red;
    [HideInInspector]
    public Texture2D dyeingBubble_yellow;
    [HideInInspector]
    public Texture2D dyeingBubble_purple;
    [HideInInspector]
    public Texture2D dyeingBubble_green;
    [HideInInspector]
    public Texture2D dyeingBubble_skyBlue;
    [HideInInspector]
    public Texture2D dyeingBubble_orange;


    [HideInInspector]
    public Texture2D expandBubble_navy;
    [HideInInspector]
    public Texture2D expandBubble_red;
    [HideInInspector]
    public Texture2D expandBubble_yellow;
    [HideInInspector]
    public Texture2D expandBubble_purple;
    [HideInInspector]
    public Texture2D expandBubble_green;
    [HideInInspector]
    public Texture2D expandBubble_skyBlue;
    [HideInInspector]
    public Texture2D expandBubble_orange;

    [HideInInspector]
    public Texture2D colorBubble;//杂色

    /// <summary>
    /// Each pair appears once, with the earlier color in that order first, giving 6+5+4+3+2+1 = 21
    /// fields. For example, red with navy exists only as two_colorBubble_navy_red.
    /// </summary>
    [HideInInspector]
    public Texture2D two_colorBubble_navy_red;
    [HideInInspector]
    public Texture2D two_colorBubble_navy_yellow;
    [HideInInspector]
    public Texture2D two_colorBubble_navy_purple;
    [HideInInspector]
    public Texture2D two_colorBubble_navy_green;
    [HideInInspector]
    public Texture2D two_colorBubble_navy_skyBlue;
    [HideInInspector]
    public Texture2D two_colorBubble_navy_orange;
    [HideInInspector]
    public Texture2D two_colorBubble_red_yellow;
    [HideInInspector]
    public Texture2D two_colorBubble_red_purple;
    [HideInInspector]
    public Texture2D two_colorBubble_red_green;
    [HideInInspector]
    public Texture2D two_colorBubble_red_skyBlue;
    [HideInInspector]
    public Texture2D two_colorBubble_red_orange;
    [HideInInspector]
    public Texture2D two_colorBubble_yellow_purple;
    [HideInInspector]
    public Texture2D two_colorBubble_yellow_green;
    [HideInInspector]
    public Texture2D two_colorBubble_yellow_skyBlue;
    [HideInInspector]
    public Texture2D two_colorBubble_yellow_orange;
    [HideInInspector]
    public Texture2D two_colorBubble_purple_green;
    [HideInInspector]
    public Texture2D two_colorBubble_purple_skyBlue;
    [HideInInspector]
    public Texture2D two_colorBubble_purple_orange;
    [HideInInspector]
    public Texture2D two_colorBubble_green_skyBlue;
    [HideInInspector]
    public Texture2D two_colorBubble_green_orange;
    [HideInInspector]
    public Texture2D two_colorBubble_skyBlue_orange;


    [HideInInspector]
    public Texture2D gold;
    [HideInInspector]
    public Texture2D chest;
    [HideInInspector]
    public Texture2D star;
    [HideInInspector]
    public Texture2D crown;


    [HideInInspector]
    public Texture2D wood;
    [HideInInspector]
    public Texture2D brick;
    [HideInInspector]
    public Texture2D tieqiang;
    [HideInInspector]
    public Texture2D shark;
    [HideInInspector]
    public Texture2D acceleratedDecline;//加速
    [HideInInspector]
    public Texture2D poison;//毒
    [HideInInspector]
    public Texture2D airBubble;

    [HideInInspector]
    public Texture2D flame;
    [HideInInspector]
    public Texture2D bomb;

    [HideInInspector]
    public Texture2D rise;

    [HideInInspector]
    public Texture2D steelBall;//铁球
}
