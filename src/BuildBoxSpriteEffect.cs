/*
 * Flying buildbox icon: each time it is enabled it waits a frame, then over 0.5 s moves up to the
 * TopPos marker and into the buildbox UI icon. It shrinks from scale 2 to 0.3 on the way and
 * deactivates itself at the end.
 */
using System.Collections;
using UnityEngine;

public class BuildBoxSpriteEffect : MonoBehaviour
{
    const float _Duration = 0.5f;

    Transform _BuildBoxUiImage;
    Transform _TopPos;

    void Awake ()
    {
        _BuildBoxUiImage = GameObject.Find ("BuildBox - Parent").transform.Find ("Image - Icon");
        _TopPos = _BuildBoxUiImage.transform.Find ("TopPos");
    }
    void OnEnable ()
    {
        StartCoroutine (Effect ());
    }

    IEnumerator Effect ()
    {
        yield return true;
        float startTime = Time.time;
        float normalize = 0;
        while (normalize < 1)
        {
            normalize = (Time.time - startTime) / _Duration;
            normalize = normalize > 1 ? 1 : normalize;
            if (normalize < 0.8f)
                transform.position = Vector3.Lerp (transform.position, _TopPos.position, normalize);
            else
                transform.position = Vector3.Lerp (_TopPos.position, _BuildBoxUiImage.position, (normalize - 0.8f) * 5);
            transform.localScale = Vector3.Lerp (Vector3.one * 2, Vector3.one * 0.3f, normalize);
            yield return null;
        }
        gameObject.SetActive (false);
    }
}
