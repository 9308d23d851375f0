using UnityEngine;
public class TriggerScript : MonoBehaviour
{
    public LogicScript logicScript;

    // Start is called before the first frame update
    void Start()
    {
        logicScript = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();
    }
    void Update()
    {
    
    }

    /// <summary>
    /// Any collider entering this trigger scores one point, once per entry.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        logicScript.addScore();
    }
}
