/*
 * Keeps the run's score and shows it in scoreText after each increment. gameOver shows the
 * game-over panel, and restart reloads the active scene, which recreates this object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LogicScript : MonoBehaviour
{
    public int score;
    public Text scoreText;
    public GameObject gameOverScreen;
    public void addScore()
    {
        score = score + 1;
        scoreText.text = score.ToString();
    }
    public void restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void gameOver()
    {
        gameOverScreen.SetActive(true);
    }
}
