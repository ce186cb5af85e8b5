/*
 * Copies the current sprite's name into spriteName, taking it from an attached SpriteRenderer or
 * otherwise an Image. OnClearSpriteName resets it to empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteBundle : MonoBehaviour
{
    public string spriteName;

    public void OnGetSpriteName()
    {
        string spriteNameString = null;

        // SpriteRenderer wins when both components exist. With neither, spriteNameString stays
        // null and spriteName keeps its old value.
        if (this.GetComponent<SpriteRenderer>())
        {
            spriteNameString = this.GetComponent<SpriteRenderer>().sprite.name;
        }
        else if (this.GetComponent<Image>())
        {
            spriteNameString = this.GetComponent<Image>().sprite.name;
        }

        if (spriteNameString != null)
        {
            this.spriteName = spriteNameString;
        }
    }

    public void OnClearSpriteName()
    {
        this.spriteName = string.Empty;
    }
}
