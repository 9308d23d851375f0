/*
 * Moves a bird: while it is alive, holding Space sets its upward velocity to jumpStrength each
 * frame. A collision, or a height outside -20 to 20, calls gameOver on the object tagged Logic and
 * marks the bird dead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Controller : MonoBehaviour
{
    public new Rigidbody2D rigidbody2D;
    public float jumpStrength;
    public LogicScript logicScript;

    void Start()
    {
        logicScript = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Space) && birdIsAlive)
        {
            rigidbody2D.velocity = Vector2.up * jumpStrength;
        }

        if (!birdIsAlive)
        {
            Destroy(gameObject);
        }

        // Destroy takes effect after this frame, so the lines below still run.
        if (transform.position.y < -20 || transform.position.y > 20)
        {
            Destroy(gameObject);
            birdIsAlive = false;
            logicScript.gameOver();
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        logicScript.gameOver();
        birdIsAlive = false;
    }

    public bool birdIsAlive = true;
}
