// Stand-in for Unity's UnityEngine.SceneManagement.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
}

public static class SceneManager
{
    // The host's layout of each scene, under its name.
    public static Dictionary<string, Action> scenes = new();
    internal static string loading, active;

    public static void LoadScene(string sceneName) => loading = sceneName;

    public static Scene GetActiveScene() => new Scene { name = active };
}
