using UnityEngine;
public class CoralController : MonoBehaviour
{
    public Controller controller;
    public LogicScript logicScript;
    public float coralSpeed = 9;
    private float deadZone = -40;
    private int lastSpeedUpdate;
    public CoralSpawnScript coralSpawn;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        controller = GameObject.FindGameObjectWithTag("GameController")?.GetComponent<Controller>();
        logicScript = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();

    }

    // Update is called once per frame
    void Update()
    {
        if (controller?.birdIsAlive == true)
        {
            // Speed grows by 0.8 per point, capped at 109; a score of 10 gives 9 + 8 = 17 units
            // per second.
            coralSpeed = 9 + Mathf.Clamp(logicScript.score * 0.8f, 0, 100);
            Debug.Log("Speed " + coralSpeed.ToString());
            transform.position = transform.position + (Vector3.left * coralSpeed) * Time.deltaTime;

            // Off-screen corals past x = -40 are removed so they don't pile up.
            if (transform.position.x < deadZone)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            // Once the character is dead every coral removes itself, clearing the field.
            Destroy(gameObject);
        }
    }
}
