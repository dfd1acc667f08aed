using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: the engine's state is static, so each test starts from a fresh scene, empty
/// PlayerPrefs and a time scale of 1, and builds the objects its scripts are given.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        SceneManager.LoadScene("Test");
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
    }

    protected static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged")
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    /// <summary>
    /// The main camera with its music, as every scene has it.
    /// </summary>
    protected static GameObject MainCamera()
    {
        GameObject camera = Make("Main Camera", tag: "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<AudioSource>();
        return camera;
    }

    protected static void AssertAt(GameObject o, float x, float y, float tolerance = 0.01f)
    {
        Assert.InRange(o.transform.position.x, x - tolerance, x + tolerance);
        Assert.InRange(o.transform.position.y, y - tolerance, y + tolerance);
    }
}
