/*
 * Floating buildbox text: on every enable it restores the sprite's original colour, then over 0.5
 * s grows from scale 2 to 4 and fades out during the second half.
 */
using System.Collections;
using UnityEngine;

public class BuildBoxTextEffect : MonoBehaviour
{
    const float _AnimDuration = 0.5f;
    SpriteRenderer _Text;
    Color _Color;
    Color _Alpha;

    void Awake ()
    {
        _Text = GetComponent<SpriteRenderer> ();
        _Color = _Text.color;
        _Alpha = _Color;
        _Alpha.a = 0;
    }
    void OnEnable ()
    {
        StartCoroutine (Effect ());
    }

    IEnumerator Effect ()
    {
        float startTime = Time.time;
        float normalize = 0;
        _Text.color = _Color;
        while (normalize < 1)
        {
            normalize = (Time.time - startTime) / _AnimDuration;
            normalize = normalize > 1 ? 1 : (Time.time - startTime) / _AnimDuration;
            transform.localScale = Vector3.Lerp (Vector3.one * 2, Vector3.one * 4, normalize);
            if (normalize > 0.5f)
                _Text.color = Color.Lerp (_Color, _Alpha, (normalize - 0.5f) * 2);
            yield return null;
        }
    }
}
