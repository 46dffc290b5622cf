using System.Collections.Generic;
using UnityEngine;

// In the global namespace: AudioManager names the pools without the kit's namespace.
/// <summary>The Main scene's pools.</summary>
public class ObjectPoolerManager : MonoBehaviour
{
    public static ObjectPoolerManager Instance { get; private set; }

    public ObjectPooler shellPooler;
    public ObjectPooler AudioPooler;
    public ObjectPooler txtHeadShotPooler;
    public ObjectPooler blood1Pooler;
    public ObjectPooler blood2Pooler;
    public ObjectPooler blood3Pooler;
    public ObjectPooler enemy1Pooler;
    public ObjectPooler enemy2Pooler;
    public ObjectPooler enemy3Pooler;

    private void Awake()
    {
        Instance = this;
    }
}

/// <summary>Copies of one inactive object, made as children of parent.</summary>
[System.Serializable]
public class ObjectPooler
{
    public GameObject pooledObject;
    public Transform parent;

    private readonly List<GameObject> m_Pooled = new List<GameObject>();

    /// <summary>An inactive copy switched on; a new one when all are in use.</summary>
    public GameObject GetPooledObject()
    {
        GameObject copy = m_Pooled.Find(go => go && !go.activeSelf);
        if (!copy)
        {
            copy = (GameObject)Object.Instantiate(pooledObject);
            copy.transform.parent = parent;
            m_Pooled.Add(copy);
        }
        copy.SetActive(true);
        return copy;
    }
}
