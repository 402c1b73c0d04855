// A small working replacement for DOTween: the tween and the animation component that the game's
// scripts call, run by the engine stand-in's frame loop.
using System.Collections;
using UnityEngine;

namespace DG.Tweening;

public static class ShortcutExtensions
{
    // Moves the transform to endValue over duration seconds of game time.
    public static void DOMove(this Transform target, Vector3 endValue, float duration) => Engine.Resume(target, Move(target, endValue, duration));

    private static IEnumerator Move(Transform target, Vector3 endValue, float duration)
    {
        Vector3 start = target.position;
        for (float elapsed = 0; elapsed < duration; elapsed += Time.deltaTime)
        {
            target.position = start + (endValue - start) * (elapsed / duration);
            yield return null;
        }
        target.position = endValue;
    }
}

// An animation set up in the scene's inspector; DOPlay starts it and it stays playing.
public class DOTweenAnimation : MonoBehaviour
{
    public bool isPlaying;

    public void DOPlay() => isPlaying = true;

    internal override string Shown => isPlaying ? "playing" : null;
}
