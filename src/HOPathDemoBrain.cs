/*
 * Sets up HOTween and moves CubeTrans1 for two seconds along the path of its HOPath component, at
 * linear speed and turned along the path.
 */
using Holoville.HOTween;
using Holoville.HOTween.Path;
using UnityEngine;

public class HOPathDemoBrain : MonoBehaviour
{
    public Transform CubeTrans1;

    private void Start()
    {
        HOTween.Init(true, true, true);

        HOTween.To(CubeTrans1, 2f, new TweenParms()
            .Prop("position", CubeTrans1.GetComponent<HOPath>().MakePlugVector3Path().OrientToPath())
            .Ease(EaseType.Linear));
    }
}
