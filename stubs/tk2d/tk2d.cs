// Replaces 2D Toolkit (not served here): its sprite, sprite collection, button and text mesh, with only the
// members that this game's scripts call.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData
{
    public List<string> spriteNames = new List<string>();

    /// <summary>-1 when the collection lacks the name.</summary>
    public int GetSpriteIdByName(string name) => spriteNames.IndexOf(name);
}

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
    public int SortingOrder;
    public tk2dSpriteCollectionData Collection = new tk2dSpriteCollectionData();
    public int spriteId;

    public void SetSprite(int newSpriteId) => spriteId = newSpriteId;

    /// <summary>The name of the sprite shown, or "-" for a blank one.</summary>
    public string CurrentSpriteName => spriteId >= 0 && spriteId < Collection.spriteNames.Count ? Collection.spriteNames[spriteId] : "-";
}

/// <summary>A press on the button's collider, while the button is enabled, sends messageName to targetObject.</summary>
public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;

    void OnMouseDown()
    {
        if (enabled && targetObject) targetObject.SendMessage(messageName);
    }
}

public class tk2dTextMesh : MonoBehaviour
{
}
