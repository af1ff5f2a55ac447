/*
 * Checks the UnityEngineTools wrappers against the engine host. Logging, quitting and URL opening
 * are observed only through console output captured by Scene.Log, and text width is measured on a
 * UI Text with a set font size. The second test clones a small hierarchy and then removes a
 * component, the copy and the source through the tool's destroy methods.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EngineToolsTests
{
    [Fact]
    public void ToolsLogQuitOpenAndMeasureText()
    {
        string log = Scene.Log(() =>
        {
            UnityEngineTools.Log("info");
            UnityEngineTools.LogWarning("careful");
            UnityEngineTools.LogError("broken");
            UnityEngineTools.Quit("");
            UnityEngineTools.OpenURL("https://example.invalid/page");
        });
        Assert.Contains("info", log);
        // Warnings and errors gain a prefix; the plain log is only checked for its text.
        Assert.Contains("Warning: careful", log);
        Assert.Contains("Error: broken", log);
        Assert.Contains("Quit", log);
        Assert.Contains("https://example.invalid/page", log);

        Text text = new GameObject("Label").AddComponent<Text>();
        text.font = new Font();
        // With size 20, the two Latin letters count 10 each and the CJK one 20, 40 in all.
        text.fontSize = 20;
        // Half the size for a Latin letter, the whole size for a CJK one.
        Assert.Equal(40f, UnityEngineTools.GetStrFontlenByText(text, "ab\u4e2d"));
    }

    [Fact]
    public void ToolsCopyAndDestroyObjects()
    {
        GameObject prefab = new GameObject("Prefab");
        GameObject child = new GameObject("Child");
        child.transform.SetParent(prefab.transform);
        child.transform.localPosition = new Vector3(1, 2, 0);
        child.SetActive(false);

        // The copy must keep each child's local position and inactive state but hold new objects.
        GameObject copy = UnityEngineTools.Instantiate(prefab);
        Transform copied = copy.transform.Find("Child");
        Assert.Equal(new Vector3(1, 2, 0), copied.localPosition);
        Assert.False(copied.gameObject.activeSelf);
        Assert.NotSame(child, copied.gameObject);

        ComponentData data = ComponentData.Get(copy);
        // DestroyMono removes only the component; the object goes in the next step.
        UnityEngineTools.DestroyMono(data);
        Assert.Null(copy.GetComponent<ComponentData>());
        UnityEngineTools.Destroy(copy);
        Assert.True(copy == null);
        // Destroying the copied parent also destroys its child.
        Assert.True(copied.gameObject == null);
        UnityEngineTools.DestroyImmediate(prefab);
        Assert.True(prefab == null);
    }
}
