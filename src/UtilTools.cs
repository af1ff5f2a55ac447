using UnityEngine;

/// <summary>
/// Helpers for input, sound, sprites and the screen.
/// </summary>
public static class UtilTools
{
    /// <summary>
    /// True when the pointer is over UI.
    /// </summary>
    public static bool ClickUI()
    {
        return BattleManager.IsPointerOverGameObject();
    }

    public static void PlaySoundEffect(string path)
    {
        PlaySoundEffect(path, 1f, false, 1f, null, 128, 0f);
    }

    /// <summary>
    /// Loads the clip at path and plays it after delay seconds, from a sound object under parent
    /// (the root when null) that goes away once a clip that does not loop has ended.
    /// </summary>
    public static void PlaySoundEffect(string path, float volume, bool loop, float pitch, Transform parent, int priority, float delay)
    {
        AudioClip clip = Resources.Load<AudioClip>(path);
        GameObject go = new GameObject(path);
        go.transform.SetParent(parent);
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.loop = loop;
        source.pitch = pitch;
        source.priority = priority;
        source.PlayDelayed(delay);
        if (!loop)
            Object.Destroy(go, delay + clip.length);
    }

    /// <summary>
    /// Gives each sprite renderer under tf its shader again, found by name, as sprites loaded from
    /// asset bundles can come without a working one.
    /// </summary>
    public static void ResetSpriteRenderShader(Transform tf)
    {
        SpriteRenderer[] renderers = tf.GetComponentsInChildren<SpriteRenderer>(true);
        for (int i = 0; i < renderers.Length; i++)
        {
            Material material = renderers[i].material;
            material.shader = Shader.Find(material.shader.name);
        }
    }

    /// <summary>
    /// The screen size in the units that positions use, one unit a pixel.
    /// </summary>
    public static Vector2 GetScreenSize()
    {
        return new Vector2(Screen.width, Screen.height);
    }
}
