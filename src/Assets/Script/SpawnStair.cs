/*
 * Places one copy of the Stair prefab at a randomly chosen spawn point when the object awakes,
 * with a facing set for each point.
 */
using UnityEngine;
using Random = UnityEngine.Random;
public class SpawnStair : MonoBehaviour
{
    [SerializeField] private GameObject[] pointSpawn;
    [SerializeField] private int RandomSpawn;
    [SerializeField] private GameObject Stair;

    private void Awake()
    {
        // The integer overload of Random.Range excludes its maximum, so this yields 0 to 9 and
        // each value matches one branch; pointSpawn needs at least ten entries.
        RandomSpawn = Random.Range(0, 10);

        // Points 0 and 1 face -180 degrees on Y, points 2 to 4 face -90, point 5 faces 0, and
        // points 6 to 9 face 90, so a roll of 3 puts the stair at pointSpawn[3] turned -90
        // degrees.
        if (RandomSpawn == 0)
        {
            Instantiate(Stair, pointSpawn[0].transform.position, Quaternion.Euler(new Vector3(0f, -180, 0f)));
        }
        else if (RandomSpawn == 1)
        {
            Instantiate(Stair, pointSpawn[1].transform.position, Quaternion.Euler(new Vector3(0f, -180, 0f)));
        }

        else if (RandomSpawn == 2)
        {
            Instantiate(Stair, pointSpawn[2].transform.position, Quaternion.Euler(new Vector3(0f, -90, 0)));
        }

        else if (RandomSpawn == 3)
        {
            Instantiate(Stair, pointSpawn[3].transform.position, Quaternion.Euler(new Vector3(0f, -90, 0)));

        }
        else if (RandomSpawn == 4)
        {
            Instantiate(Stair, pointSpawn[4].transform.position, Quaternion.Euler(new Vector3(0f, -90, 0)));
        }
        else if (RandomSpawn == 5)
        {
            Instantiate(Stair, pointSpawn[5].transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
        }
        else if (RandomSpawn == 6)
        {
            Instantiate(Stair, pointSpawn[6].transform.position, Quaternion.Euler(new Vector3(0f, 90, 0)));
        }
        else if (RandomSpawn == 7)
        {
            Instantiate(Stair, pointSpawn[7].transform.position, Quaternion.Euler(new Vector3(0f, 90, 0)));
        }
        else if (RandomSpawn == 8)
        {
            Instantiate(Stair, pointSpawn[8].transform.position, Quaternion.Euler(new Vector3(0f, 90, 0)));
        }
        else if (RandomSpawn == 9)
        {
            Instantiate(Stair, pointSpawn[9].transform.position, Quaternion.Euler(new Vector3(0f, 90, 0)));
        }
    }
}
