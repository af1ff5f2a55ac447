using UnityEngine;

/// <summary>
/// A number kept on a GameObject, for handing a value from C# to the Lua that reads the object.
/// </summary>
public class ComponentData : MonoBehaviour
{
    public int Tag;

    /// <summary>
    /// The ComponentData on go, added when it has none.
    /// </summary>
    public static ComponentData Get(GameObject go)
    {
        ComponentData cd = go.GetComponent<ComponentData>();
        if (cd == null)
            cd = go.AddComponent<ComponentData>();
        return cd;
    }
}
