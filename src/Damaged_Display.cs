/*
 * Shows a damage number on a TextMesh that rises and fades over about a second. Display sets the
 * text and starts displayAnimation, which hides the object when done. OnDisable then resets ti,
 * the text and the position. The color methods pick a tint and shrink the text for one showing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Damaged_Display : MonoBehaviour
{
    TextMesh dip;
    public bool confirmToUse;
    Vector3 FirstPos;
    float size;
    public Color Warmogs_ArmorColor;
    public Color ThornmailColor;
    public Color SunfireColor;
    public Color PassiveColor;

    bool Warmogs_ArmorColorbool;
    bool ThornmailColorbool;
    bool SunfireColorbool;
    bool PassiveColorbool;

    public float SXX, BXX;
    float ti;

    private void Awake()
    {
        dip = gameObject.GetComponent<TextMesh>();
        FirstPos = gameObject.transform.position;
    }

    private void Start()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The object must be active when this is called, since a coroutine cannot start on an inactive
    /// object.
    /// </summary>
    public void Display(long x)
    {
        dip.text = Convert.ToString(x);
        confirmToUse = true;
        StartCoroutine(displayAnimation());
    }

    public void PositionTarget(Vector3 x)
    {
        // The X offset lies between SXX and BXX; the Y offset is a fifth of a second such draw,
        // raised by the size from ScaleTarget. For target (2, 3, 0), size 1.5 and both draws 0.5,
        // the result is (2.5, 4.6, -2).
        float Xrandom = UnityEngine.Random.Range(SXX, BXX);
        float Yrandom = UnityEngine.Random.Range(SXX, BXX) * 0.2f;

        transform.position = new Vector3(x.x + Xrandom, x.y + Yrandom + size, x.z + x.y - 5f);
    }

    public void ScaleTarget(float x)
    {
        // Only stored here; PositionTarget adds it to the height, so it has to be set before that
        // call.
        size = x;
    }

    public void passiveColorActive()
    {
        PassiveColorbool = true;
        dip.characterSize = 0.5f;
    }

    public void SunfireColorActive()
    {
        SunfireColorbool = true;
        dip.characterSize = 0.5f;
    }

    public void ThornmailColorActive()
    {
        ThornmailColorbool = true;
        dip.characterSize = 0.5f;
    }

    public void Warmogs_ArmorColorActive()
    {
        Warmogs_ArmorColorbool = true;
        dip.characterSize = 0.5f;
    }

    IEnumerator displayAnimation()
    {
        // Moves up one unit per second in world space while the alpha runs 1 - ti down to 0. If
        // several color flags are set, the first one in this chain wins.
        while (ti <= 1.0f)
        {
            transform.Translate(transform.up * Time.deltaTime, Space.World);

            ti += Time.deltaTime;
            if (PassiveColorbool == true)
            {
                dip.color = new Color(PassiveColor.r, PassiveColor.g, PassiveColor.b, 1.0f - ti);
            }
            else if (SunfireColorbool == true)
            {
                dip.color = new Color(SunfireColor.r, SunfireColor.g, SunfireColor.b, 1.0f - ti);
            }
            else if (ThornmailColorbool == true)
            {
                dip.color = new Color(ThornmailColor.r, ThornmailColor.g, ThornmailColor.b, 1.0f - ti);
            }
            else if (Warmogs_ArmorColorbool == true)
            {
                dip.color = new Color(Warmogs_ArmorColor.r, Warmogs_ArmorColor.g, Warmogs_ArmorColor.b, 1.0f - ti);
            }
            else
            {
                // With no flag set, the current color is kept and only the alpha fades.
                dip.color = new Color(dip.color.r, dip.color.g, dip.color.b, 1.0f - ti);
            }
            yield return null;
        }
        // Restores white and size 0.7 and clears the flags before hiding, and hiding triggers
        // OnDisable.
        dip.color = new Color(1, 1, 1, 1);
        dip.characterSize = 0.7f;
        PassiveColorbool = false;
        SunfireColorbool = false;
        ThornmailColorbool = false;
        Warmogs_ArmorColorbool = false;
        gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        // Resetting ti here lets the next Display run the full fade.
        ti = 0;
        dip.text = string.Empty;
        transform.position = new Vector3(FirstPos.x, FirstPos.y, FirstPos.z);
        gameObject.SetActive(false);
    }
}
