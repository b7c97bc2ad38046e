// Stand-in for Unity's scene manager: keeps the active build scene; a load destroys all objects.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public int buildIndex;
    public string name;
}

public static class SceneManager
{
    // The build's scene names in build order, which the host sets.
    public static string[] scenes = { };
    static int active = -1;

    public static Scene GetActiveScene() => new() { buildIndex = active, name = scenes.ElementAtOrDefault(active) };
    public static void LoadScene(string sceneName) => Load(Array.IndexOf(scenes, sceneName), sceneName);
    public static void LoadScene(int sceneBuildIndex) => Load(sceneBuildIndex, "#" + sceneBuildIndex);

    // A scene that is not in the build is refused, and the active one stays.
    static void Load(int index, string scene)
    {
        if (index < 0 || index >= scenes.Length)
        {
            Console.Error.WriteLine($"Error: scene {scene} is not in the build and can't be loaded");
            return;
        }
        active = index;
        GameObject.all.ForEach(o => o.SendMessage("OnDestroy"));
        Console.WriteLine($"Loaded scene {index}: {scenes[index]}");
    }
}
