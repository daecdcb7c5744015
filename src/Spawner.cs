/*
 * Spawns the prefab at a random horizontal position above the play area at a fixed interval while
 * playing.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public GameObject prefabToSpawn;
    private float timer;

    private void Update()
    {
        if (GameManager.Instance.CurrentState != GameState.Playing)
            return;

        timer += Time.deltaTime;

        if (timer >= Variables.SPAWN_INTERVAL)
        {
            Spawn();
            // Resetting to zero drops any overshoot, so a timer of 1.25 spawns and discards the
            // extra 0.05.
            timer = 0;
        }
    }

    private void Spawn()
    {
        float randomX = Random.Range(-7f, 7f);
        Vector3 pos = new Vector3(randomX, 6f, 0);

        Instantiate(prefabToSpawn, pos, Quaternion.identity);
    }
}
