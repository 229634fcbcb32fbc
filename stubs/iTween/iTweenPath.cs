// Replaces iTweenPath, iTween's named path (not served here): the nodes of a path that the scene holds.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    public string pathName;
    public List<Vector3> nodes = new List<Vector3>();

    public static Vector3[] GetPath(string requestedName)
    {
        foreach (GameObject go in Engine.Objects)
        {
            iTweenPath path = go.GetComponent<iTweenPath>();
            if (path && path.pathName == requestedName) return path.nodes.ToArray();
        }
        return null;
    }
}
