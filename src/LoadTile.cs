/*
 * Scales the sprite evenly so its world half-width becomes 0.2: extents.x of 0.5 at scale 1 gives
 * 0.4 on x and y.
 */
using UnityEngine;

public class LoadTile : MonoBehaviour
{
    private SpriteRenderer _SpriteRenderer;

    void Start()
    {
        _SpriteRenderer             = GetComponent<SpriteRenderer>();
        SetSize();
    }

    public void SetSize()
    {
        Vector3 scale               = transform.localScale;
        scale.x                     *= 0.2f / _SpriteRenderer.bounds.extents.x;
        scale.y                     = scale.x;
        transform.localScale        = scale;
    }
}
