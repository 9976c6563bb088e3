/*
 * Adds a point when the player touches an object tagged ScoreCollider, and shows the total in a UI
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    private Rigidbody2D rb;
    private GameObject gameObj;
    [SerializeField] private Text scoreText;
    int score;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        scoreText.text = "SCORE : " + score.ToString();
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "ScoreCollider")
        {
            // Disabling that collider stops a second contact with the same object from scoring
            // again.
            other.gameObject.GetComponent<Collider2D>().enabled = false;
            score++;
            scoreText.text = "SCORE : " + score.ToString();
        }
    }
}
