using UnityEngine;

/// <summary>
/// Shows a hero's figure as this object's one child, named after the hero and its skin; drawing the
/// skeleton is the renderer's.
/// </summary>
public class HeroSkeletonLoader : MonoBehaviour
{
    public void LoadUICharacter(DataType.HeroType type)
    {
        LoadUICharacterWithSkin(type, "default");
    }

    public void LoadUICharacterWithSkin(DataType.HeroType type, string skin_key)
    {
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(transform.GetChild(i).gameObject);
        }
        new GameObject(type + " (" + skin_key + ")").transform.SetParent(transform);
    }
}
