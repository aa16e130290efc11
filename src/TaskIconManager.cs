/*
 * Maps icon indices to zombie icon textures, built in Awake from the serialized array.
 * GetIconsByID returns the icon at that index, or null when the index is out of range.
 */
using UnityEngine;
using System.Collections.Generic;

public class TaskIconManager : MonoBehaviour
{
    public TextureRegion[] zombieIcons;
    private Dictionary<int, TextureRegion> _iconsDictionary;

    private void Awake()
    {
        _iconsDictionary = new Dictionary<int, TextureRegion>();

        for (int i = 0; i < zombieIcons.Length; i++)
        {
            _iconsDictionary.Add(i, zombieIcons[i]);
        }

    }

    public TextureRegion GetIconsByID(int id)
    {
        if (_iconsDictionary.ContainsKey(id))
        {
            return _iconsDictionary[id];
        }
        return null;
    }
}
