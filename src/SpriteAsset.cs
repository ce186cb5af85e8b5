/*
 * Plain holder pairing a name with a Sprite. The name is passed in separately, not read from the
 * sprite, and both properties can be replaced after construction.
 */
using UnityEngine;

public class SpriteAsset
{
    private string spriteName;
    private Sprite spriteImage;

    public SpriteAsset(string spriteName, Sprite sprite)
    {
        this.spriteName = spriteName;
        this.spriteImage = sprite;
    }

    public string SpriteName
    {
        get
        {
            return this.spriteName;
        }
        set
        {
            this.spriteName = value;
        }
    }

    public Sprite SpriteImage
    {
        get
        {
            return this.spriteImage;
        }
        set
        {
            this.spriteImage = value;
        }
    }
}
