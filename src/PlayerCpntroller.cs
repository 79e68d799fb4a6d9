/*
 * Drives the player. Jump input or any touch pushes it up, and horizontal forces pull it back
 * toward x -5. Each trigger entry adds to the score unless the Lose object reports death. Update
 * shows the score and high score and raises the high score after death. resetScore returns the
 * player to the start.
 */
using UnityEngine;

public class PlayerCpntroller : MonoBehaviour
{
    private Rigidbody2D rb;
    private int score;
    private int highScore;
    private float timeFromCollison;

    [SerializeField]
    private UnityEngine.UI.Text scoreText;
    private GameObject end;
    [SerializeField]
    private UnityEngine.UI.Text highScoreText;
    [SerializeField]
    private UnityEngine.UI.Text text;

    private Transform tr;
    void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;

        rb = GetComponent<Rigidbody2D>();
        // The display clamps negative scores to 0, so six counted triggers pass before the score
        // shows 1.
        score = -6;
        highScore = 0;
        end = GameObject.FindGameObjectWithTag("Finish");

        timeFromCollison = 0;

        tr = GetComponent<Transform>();
    }

    private void FixedUpdate()
    {
        
        Vector2 jump = new Vector2(0, 30);
        // Force is added on every physics step while input is held, so a longer press lifts the
        // player higher.
        if(Input.GetAxis("Jump") > 0 || Input.touchCount > 0)
        {
            
            rb.AddForce(jump);
        }

        // Left of x -5 the body is pushed right, and right of it the body is pushed left, until
        // its horizontal velocity passes the checked limit.
        if (GetComponent<Transform>().position.x < -5 && rb.velocity.x < 1)
        {
            rb.AddForce(new Vector2(5, 0));
        }

        if (GetComponent<Transform>().position.x > -5 && rb.velocity.x > 0)
        {
            rb.AddForce(new Vector2(-5, 0));
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Entries within 0.2 seconds of the last counted one are ignored, and so are entries after
        // death.
        if (!end.GetComponent<Lose>().isDead && timeFromCollison >0.2)
        {
            score++;
            timeFromCollison = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        Screen.orientation = ScreenOrientation.AutoRotation;
        if (score < 0)
        {
            scoreText.text = "score = 0";
        }
        else
        {
            scoreText.text = "score = " + score.ToString();
        }
        highScoreText.text = "high score = " + highScore.ToString();
        // While the player is dead, the high score follows the score on every frame that the score
        // exceeds it.
        if(end.GetComponent<Lose>().isDead && score > highScore)
        {
            highScore = score;
            text.text = "New High Score: " + highScore.ToString();
        }

        // This timer feeds the 0.2-second gap that OnTriggerEnter2D checks.
        timeFromCollison += Time.deltaTime;

        if (Input.GetKey("escape"))
        {
            Application.Quit();
        }
    }

    public void resetScore()
    {
        score = -6;
        tr.position = new Vector3(-9, 0, 0);
        rb.velocity = new Vector2(0,0);
    }
}
