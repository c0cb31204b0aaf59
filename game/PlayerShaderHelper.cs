/*
 * Maps slider and random values to player colors by building a hue, saturation and brightness
 * triple and converting it with HSVToRGB. Dress colors sweep the hue over most of the slider, then
 * fade toward white and finally to black. Skin colors keep a fixed hue and saturation and vary
 * only the brightness, so higher input values give darker skin.
 */
using UnityEngine;

public class PlayerShaderHelper
{
    /// <summary>
    /// Hue range in degrees swept by the dress slider over its first 0.8 of travel.
    /// </summary>
    private static float hueStart = 0.0f;
    private static float hueEnd = 330.0f;

    /// <summary>
    /// Public and mutable; GetSkinColorForValue reads these on every call, so changes apply to the
    /// next color computed, while GetRandomSkinColor uses its own literals.
    /// </summary>
    public static float SkinColorVarStart = 0.5f;
    public static float SkinColorVarEnd = 1.0f;
    public static float SkinColorSaturation = 0.5f;
    public static float SkinColorHue = 20.0f;

    public PlayerShaderHelper()
    {
    }

    public static Vector3 GetDressColorFromValue(float sliderValue)
    {
        // Over the plain range the hue grows linearly; a slider value of 0.4 gives 0.4 / 0.8 * 330
        // = 165 degrees.
        double hue = hueStart + sliderValue / 0.8 * (hueEnd - hueStart);
        double saturation = 1.0;
        double brightness = 1.0;

        // Higher thresholds are tested first, so 0.95 takes this branch and not the next one;
        // there proportion is 0.5, saturation 0 and brightness 0.5, a mid gray.
        if (sliderValue > 0.9)
        {
            double proportion = (sliderValue - 0.9) / 0.1;
            hue = 0.0;
            saturation = 0.0;
            brightness = 1.0 - proportion;
        }
        else if (sliderValue > 0.8)
        {
            // Between 0.8 and 0.9 the hue stays at 330 while saturation falls; 0.85 gives
            // proportion 0.5 and saturation 0.5, a paler tint at full brightness.
            double proportion = (sliderValue - 0.8) / 0.1;
            hue = 330.0;
            saturation = 1.0 - proportion;
            brightness = 1.0;
        }
        else
        {
            saturation = 1.0;
            brightness = 1.0;
        }

        return HSVToRGB((float)hue, (float)saturation, (float)brightness);
    }


    /// <summary>
    /// The random value lands in 0.5 to 1.0, so the brightness 1.5 minus colorValue ranges from 1.0
    /// down to 0.5 at hue 20 and saturation 0.5.
    /// </summary>
    public static Color GetRandomSkinColor()
    {
        float colorValueStart = 0.5f;
        float colorValueEnd = 1.0f;

        float saturation = 0.5f;

        float colorValue = colorValueStart + Random.Range(0.0f, 1.0f) * (colorValueEnd - colorValueStart);

        Vector3 color = HSVToRGB(20, saturation, 1.5f - colorValue);
        return new Color(color.x, color.y, color.z);
    }

    /// <summary>
    /// An input of 0 gives colorValue 0.5 and brightness 1.0; an input of 1 gives colorValue 1.0
    /// and brightness 0.5, with the default field values.
    /// </summary>
    public static Color GetSkinColorForValue(float normalizedcolorValue)
    {
        float colorValueStart = SkinColorVarStart;
        float colorValueEnd = SkinColorVarEnd;
        float saturation = SkinColorSaturation;
        float hue = SkinColorHue;

        float colorValue = colorValueStart + normalizedcolorValue * (colorValueEnd - colorValueStart);

        Vector3 color = HSVToRGB(20, saturation, 1.5f - colorValue);
        return new Color(color.x, color.y, color.z);
    }

    /// <summary>
    /// Expects h in degrees and s and v from 0 to 1, and returns red, green and blue in x, y and z;
    /// for example h 20, s 0.5, v 1 gives sector 0, f of one third, p 0.5, t about 0.667, so the
    /// result is (1, 0.667, 0.5).
    /// </summary>
    public static Vector3 HSVToRGB(float h, float s, float v)
    {
        Vector3 color;

        // With no saturation the color is a gray of brightness v and the hue is ignored.
        if (s == 0)
        {
            color = new Vector3(v, v, v);
        }
        else
        {
            h /= 60f;			// sector 0 to 5
            int i = (int) Mathf.Floor( h );
            float f = h - i;			// fractional part of h
            float p = v * ( 1 - s );
            float q = v * ( 1 - s * f );
            float t = v * ( 1 - s * ( 1 - f ) );
            switch( i ) {
                case 0:
                    color = new Vector3(v, t, p);
                    break;
                case 1:
                    color = new Vector3(q, v, p);
                    break;
                case 2:
                    color = new Vector3(p, v, t);
                    break;
                case 3:
                    color = new Vector3(p, q, v);
                    break;
                case 4:
                    color = new Vector3(t, p, v);
                    break;
                // Sector 5, hues from 300 up to 360 degrees, falls here, as does any sector number
                // outside 0 to 4.
                default:
                    color = new Vector3(v, p, q);
                    break;
            }
        }

        return color;
    }
}
