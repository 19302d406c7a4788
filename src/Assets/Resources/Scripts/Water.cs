/*
 * Sets up one of ten water looks each time the object starts, then keeps the water surface
 * animated. Start fills ten parallel preset arrays, where one index holds one look's light
 * colours, tint, texture folder, material choice and ambient colour. It advances the shared
 * GS.WaterType counter so that each start picks the next look. It then applies that look to the
 * lights, this renderer, the TopScene object and RenderSettings. Last, it starts waitforme, which
 * swaps texture frames from the chosen folder.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Water : MonoBehaviour
{
    /// <summary>
    /// Current frame number, shared with waitforme. It starts at 1 because Start loads frame
    /// water_001 itself.
    /// </summary>
    public int texno;

    /// <summary>
    /// Step added to texno on each animation tick.
    /// </summary>
    public int inc;

    public Color[] PlayerLightColor;

    public Color[] WaterLightColor;

    public Color[] WaterColor;

    public int[] WaterMaterial;

    public string[] WaterTexture;

    public Color[] AmbienceColor;

    public string SelectedWaterTexture;

    public Material Material1;

    public Material Material2;

    public Water()
    {
        texno = 1;
        inc = 1;
    }

    public virtual void Start()
    {
        PlayerLightColor = new Color[10];
        WaterLightColor = new Color[10];
        WaterColor = new Color[10];
        AmbienceColor = new Color[10];
        WaterTexture = new string[10];
        WaterMaterial = new int[10];
// Each index from 0 to 9 across the arrays below is one complete preset. Entries 0 and 9 are the
// same except for the material choice.
PlayerLightColor[0] = new Color(0.500f, 0.750f, 1, 1);
WaterLightColor[0] = new Color(1, 0.106f, 0.106f, 1);
WaterColor[0] = new Color(0.09f, 0.51f, 1, 1);
WaterTexture[0] = "Blue";
AmbienceColor[0] = new Color(0, 0, 0, 1);
WaterMaterial[0] = 0;
PlayerLightColor[1] = new Color(0.541f, 0.118f, 1, 1);
WaterLightColor[1] = new Color(0.75f, 0.043f, 0.043f, 1);
WaterColor[1] = new Color(1, 0.980f, 0.807f, 1);
WaterTexture[1] = "Yellow";
AmbienceColor[1] = new Color(0.200f, 0.200f, 0.200f, 1);
WaterMaterial[1] = 0;
PlayerLightColor[2] = new Color(1, 0.980f, 0.05f, 1);
WaterLightColor[2] = new Color(1, 0.5f, 0, 1);
WaterColor[2] = new Color(1, 1, 1, 1);
WaterTexture[2] = "Black";
AmbienceColor[2] = new Color(0.100f, 0.100f, 0.100f, 1);
WaterMaterial[2] = 1;
PlayerLightColor[3] = new Color(1, 0.25f, 0.031f, 1);
WaterLightColor[3] = new Color(0, 0.0392f, 0.5f, 1);
WaterColor[3] = new Color(0.231f, 1, 0, 0.750f);
WaterTexture[3] = "Yellow";
AmbienceColor[3] = new Color(0.200f, 0.200f, 0.200f, 1);
WaterMaterial[3] = 1;
PlayerLightColor[4] = new Color(0.157f, 0.357f, 1, 1);
WaterLightColor[4] = new Color(1, 0.106f, 0.106f, 1);
WaterColor[4] = new Color(0.863f, 0.863f, 0.863f, 1);
WaterTexture[4] = "Blue";
AmbienceColor[4] = new Color(0, 0, 0, 1);
WaterMaterial[4] = 1;
PlayerLightColor[5] = new Color(0, 0.150f, 1, 1);
WaterLightColor[5] = new Color(1, 0.085f, 0.040f, 1);
WaterColor[5] = new Color(1, 1, 1, 1);
WaterTexture[5] = "Pink";
WaterMaterial[5] = 0;
AmbienceColor[5] = new Color(0.200f, 0.200f, 0.200f, 1);
PlayerLightColor[6] = new Color(0.5f, 0.25f, 0, 1);
WaterLightColor[6] = new Color(0, 0.03f, 0, 1);
WaterColor[6] = new Color(1, 1, 1, 1);
WaterTexture[6] = "Cyan";
AmbienceColor[6] = new Color(0.784f, 0.784f, 0.784f, 1);
WaterMaterial[6] = 1;
PlayerLightColor[7] = new Color(1, 0.7f, 1, 1);
WaterLightColor[7] = new Color(0.040f, 0.352f, 1, 1);
WaterColor[7] = new Color(1, 1, 1, 1);
WaterTexture[7] = "Black";
AmbienceColor[7] = new Color(0.100f, 0.100f, 0.100f, 1);
WaterMaterial[7] = 1;
PlayerLightColor[8] = new Color(1, 0.25f, 0.031f, 1);
WaterLightColor[8] = new Color(0.325f, 0.0392f, 1, 1);
WaterColor[8] = new Color(0.231f, 1, 0.827f, 0.750f);
WaterTexture[8] = "Yellow";
AmbienceColor[8] = new Color(0, 0, 0, 1);
WaterMaterial[8] = 1;
PlayerLightColor[9] = new Color(0.500f, 0.750f, 1, 1);
WaterLightColor[9] = new Color(1, 0.106f, 0.106f, 1);
WaterColor[9] = new Color(0.09f, 0.51f, 1, 1);
WaterTexture[9] = "Blue";
AmbienceColor[9] = new Color(0, 0, 0, 1);
WaterMaterial[9] = 1;
        // The counter is increased before it is read, and 10 wraps to 0. So a stored value of 9
        // selects preset 0, and a stored value of 0 selects preset 1.
        GS.WaterType++;
        if (GS.WaterType == 10) GS.WaterType = 0;
        var cc = GS.WaterType;
        // PlayerLight is recoloured only in level 7. WaterLight is recoloured in every level.
        if (Application.loadedLevel == 7) ((Light)GameObject.Find("PlayerLight").GetComponent(typeof(Light))).color = PlayerLightColor[cc];
        ((Light)GameObject.Find("WaterLight").GetComponent(typeof(Light))).color = WaterLightColor[cc];
        SelectedWaterTexture = WaterTexture[cc];
        // A preset value of 0 picks Material1, and any other value picks Material2. The colour and
        // texture set next go onto whichever material was chosen.
        if (WaterMaterial[cc] == 0) renderer.material = Material1; else renderer.material = Material2;
        renderer.material.color = WaterColor[cc];
        renderer.material.mainTexture = (Texture2D)Resources.Load("Water/" + SelectedWaterTexture + "/water_001", typeof(Texture2D));
        // Top textures are numbered from 1, so preset 0 loads Tops/scene1 and preset 9 loads
        // Tops/scene10.
        GameObject.Find("TopScene").renderer.material.mainTexture = (Texture2D)Resources.Load("Tops/scene" + (cc + 1).ToString(), typeof(Texture2D));
        RenderSettings.ambientLight = AmbienceColor[cc];
        StartCoroutine(waitforme());
    }

    public virtual IEnumerator waitforme()
    {
        {
            while (true)
            {
                yield return new WaitForSeconds(.100f);
                if (GS.GamePaused == 0)
                {
                    // With inc at 1, frames run 002 up to 008. After 008 texno resets to 0, so the
                    // next tick loads 001 and the loop repeats over eight frames.
                    texno += inc;
                    System.String texnostr = null;
                    texnostr = texno.ToString();
                    // Pads the number to three digits, so 2 becomes "002" to match the water_NNN
                    // asset names.
                    texnostr = texnostr.PadLeft(3, char.Parse("0"));
                    renderer.material.mainTexture = (Texture2D)Resources.Load("Water/" + SelectedWaterTexture + "/water_" + texnostr, typeof(Texture2D));
                    if (texno == 8) texno = 0;
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
