using DG.Tweening;
using UnityEngine;

public class Basics : MonoBehaviour
{
    public Transform cubeA;
    public Transform cubeB;

    private void Start()
    {
        // Set up before any tween is created: no recycling, safe mode on, only errors logged.
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

        // Cube A with tweens DOMove : setRelative=true, loops=-1, loopType=Yoyo
        cubeA.DOMove(new Vector3(-2, 2, 0), 1)
            .SetRelative().SetLoops(-1, LoopType.Yoyo);
        // Cube B with a generic position tween : setRelative=true, loops=-1, loopType=Yoyo
        DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2, 2, 0), 1)
            .SetRelative().SetLoops(-1, LoopType.Yoyo);
    }
}
