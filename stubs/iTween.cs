// Stand-in for the iTween tweening library: MoveTo and ScaleTo move or scale the object to the target
// over that many seconds of frames; a new tween of the same kind on an object replaces the old one.
using UnityEngine;

public class iTween : MonoBehaviour
{
    bool scale;
    Vector3 target;
    float timeLeft;

    public static void MoveTo(GameObject target, Vector3 position, float time) => Tween(target, false, position, time);
    public static void ScaleTo(GameObject target, Vector3 scale, float time) => Tween(target, true, scale, time);

    static void Tween(GameObject obj, bool scale, Vector3 target, float time)
    {
        obj.components.RemoveAll(c => c is iTween t && t.scale == scale);
        var tween = obj.AddComponent<iTween>();
        tween.scale = scale;
        tween.target = target;
        tween.timeLeft = time;
    }

    void Update()
    {
        var transform = gameObject.transform;
        float step = timeLeft <= Time.deltaTime ? 1 : Time.deltaTime / timeLeft;
        timeLeft -= Time.deltaTime;
        if (scale) transform.localScale = Vector3.Lerp(transform.localScale, target, step);
        else transform.position = Vector3.Lerp(transform.position, target, step);
        if (step >= 1) gameObject.components.Remove(this);
    }
}
