/*
 * Contract for a pool that creates and destroys game objects by prefab id.
 */
using ExitGames.Client.Photon;
using UnityEngine;

public interface IPunPrefabPool
{
    GameObject Instantiate(string prefabId, Vector3 position, Quaternion rotation);

    void Destroy(GameObject gameObject);
}
