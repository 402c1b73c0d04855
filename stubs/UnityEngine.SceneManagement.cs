// Part of the plain stand-in for the Unity engine: the build's scene list and scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    // The build's scene list: the builder of each scene, by index.
    public static List<Action> scenes = new();
    internal static int pending = -1;

    public static void LoadSceneAsync(int sceneBuildIndex) => pending = sceneBuildIndex;

    // Drops every object not kept by DontDestroyOnLoad, with its coroutines, then builds the scene.
    public static void LoadScene(int sceneBuildIndex)
    {
        pending = -1;
        Engine.objects.RemoveAll(o => !Engine.kept.Contains(o));
        Engine.routines.RemoveAll(r => !Engine.objects.Contains(r.owner.gameObject));
        scenes[sceneBuildIndex]();
    }
}
