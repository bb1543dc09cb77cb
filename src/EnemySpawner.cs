/*
 * Runs endless waves: wave n spawns n enemies at random points, and each frame it counts Enemy
 * components, so when none remain the wave number rises, the next wave spawns and one more
 * power-up appears; the wave text shows the current number.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemySpawner : MonoBehaviour
{
    public GameObject enemyPrefab;

    public GameObject powerUpPrefab;

    public int enemyCount;

    public int waveNumber = 1;

    public Text waveCount;
    // Start is called before the first frame update
    void Start()
    {
        SpawnEnemyWave(waveNumber);

        Instantiate(powerUpPrefab, generateRandomPos(), powerUpPrefab.transform.rotation);

    }

    void SpawnEnemyWave(int enemiesToSpawn)
    {
        for (int i = 0; i < enemiesToSpawn; i++)
        {
            Instantiate(enemyPrefab, generateRandomPos(), enemyPrefab.transform.rotation);
        }

        waveCount.text = "Wave : " + waveNumber;
    }


    // Update is called once per frame
    void Update()
    {
        enemyCount = FindObjectsOfType<Enemy>().Length;

        if (enemyCount == 0)
        {
            waveNumber++;
            SpawnEnemyWave(waveNumber);

            Instantiate(powerUpPrefab, generateRandomPos(), powerUpPrefab.transform.rotation);
        }


    }

    private Vector3 generateRandomPos()
    {
        // The int overload of Random.Range excludes the max, so each axis gets a whole number from
        // -18 to 17.
        float xRange = Random.Range(-18, 18);
        float zRange = Random.Range(-18, 18);

        return new Vector3(xRange, 0f, zRange);
    }
}
