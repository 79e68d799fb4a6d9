/*
 * Scrolls the obstacle holder left and wraps it from past x -20 back to x 20. Speed starts at 4
 * and rises by 0.5 every 10 seconds. ResetSpeed restores those values and repositions the bottom
 * obstacle.
 */
using UnityEngine;

public class ObsticleHolder : MonoBehaviour
{
    private Transform tr;
    private float speed;
    private float time;
    // Start is called before the first frame update

    void Start()
    {
        tr = GetComponent<Transform>();
        speed = 4f;
        time = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (tr.position.x < -20)
        {
            tr.position = new Vector3(20, 0, 0);
        }

        transform.Translate(Vector3.left * Time.deltaTime * speed);
        if (time > 10f)
        {
            speed += 0.5f;
            time = 0f;
        }
        time += Time.deltaTime;
    }

    public void ResetSpeed()
    {
        speed = 4;
        time = 0;
        tr.Find("ObsticleBottom").GetComponent<ObsticleDown>().ResetPos();
    }
}
