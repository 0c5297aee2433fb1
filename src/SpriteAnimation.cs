/*
 * Cycles through a sprite array on either a SpriteRenderer or a UI Image, picking each frame from
 * the time since level load.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteAnimation : MonoBehaviour
{
    [Header("Sprites speed fps:")]
    public float framesPerSecond;

    SpriteRenderer spriteRenderer;
    Image imageRenderer;

    public Sprite[] currentSprites;

    public enum RenderType { Sprite, Image };
    public RenderType myRenderType;

    // Use this for initialization
    void Start()
    {
        // The renderer is fetched once here, so myRenderType must be set before Start; the
        // renderer of the other type stays null.
        if (myRenderType == RenderType.Sprite) {
            spriteRenderer = GetComponent<SpriteRenderer>();
        } else {
            imageRenderer = gameObject.GetComponent<Image>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (currentSprites.Length > 0) {
            // The frame comes from elapsed time rather than a counter: at 10 fps and 2.35 s the
            // index is 23, and with 8 sprites 23 % 8 gives frame 7.
            int index = (int)(Time.timeSinceLevelLoad * framesPerSecond);
            index = index % currentSprites.Length;

            if (myRenderType == RenderType.Sprite) {
                spriteRenderer.sprite = currentSprites[index];
            } else {
                imageRenderer.sprite = currentSprites[index];
            }
        }        
    }
}
