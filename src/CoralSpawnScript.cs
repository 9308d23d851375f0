using UnityEngine;
public class CoralSpawnScript : MonoBehaviour
{
    public GameObject coral;
    public float spawnRate = 2;
    private float timer = 0;
    public float heightOffset;
    private CoralController coralController;
    private LogicScript logicScript;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        // The first coral appears at once instead of after the first timer interval.
        spawnCoral();
        logicScript = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();
        coralController = FindObjectOfType<CoralController>();
    }

    // Update is called once per frame
    void Update()
    {
        
        //spawn rate going down the faster the coral moves
        float coralSpeed = 9 + Mathf.Clamp(logicScript.score * 0.5f, 0, 100);
        //so we dividing 20 by the faster speed in time
        spawnRate = Mathf.Clamp(20 / coralSpeed, 0.2f, 2);
        Debug.Log("Spawn Rate " + spawnRate.ToString());
        //coral spawn
        if (timer < spawnRate)
        {

            timer = timer + Time.deltaTime;
        }
        else
        {
            spawnCoral();
            // The timer restarts from zero, so the overshoot past spawnRate is dropped.
            timer = 0;
        }
    }
    void spawnCoral()
    {
        // Height is uniform within heightOffset above or below the spawner; zero always spawns at
        // its own height.
        float lowestPoint = transform.position.y - heightOffset;
        float highestPoint = transform.position.y + heightOffset;
        Instantiate(coral, new Vector3(transform.position.x, Random.Range(lowestPoint, highestPoint), 0), transform.rotation);
    }
}
