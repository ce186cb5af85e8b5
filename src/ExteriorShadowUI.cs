/*
 * Holds shadow Image components and replacement sprites, serialized so the Unity Inspector can
 * fill both arrays.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ExteriorShadowUI
{
    public Image[] shadowImage;
    public Sprite[] updatedShadowSprite;
}
