/*
 * Rebuilds a bottom obstacle and its sibling top obstacle with a random gap once the pair has
 * scrolled past x -20. ResetPos moves both obstacles to local y 10 and y 20.
 */
using UnityEngine;

public class ObsticleDown : MonoBehaviour
{
    private Transform tr;
    private Transform other;
    private float currY;
    private float currX;
    void Start()
    {
        tr = GetComponent<Transform>();
        other = tr.parent.Find("ObsticleTop");
    }

    // Update is called once per frame
    void Update()
    {
        currY = tr.position.y;
        currX = tr.position.x;
        if (currX < -20)
        {

            currY = Random.Range(-4.0f, -1.5f);
            tr.localPosition = new Vector3(0.0f, currY, 0.0f);
            // The height is twice the distance from -4.5 to currY; for example, currY -3 gives a
            // height of 3.
            tr.localScale = new Vector3(1.0f, (-4.5f - currY) * 2, 1);
            // Example: at world y -3 with height 3, the bottom edge plus 2 is -2.5, so newY is 4.5
            // - 7/2 = 1 and the top obstacle's height becomes 7.
            float newY = 4.5f - (4.5f - (tr.position.y - tr.localScale.y / 2 + 2)) / 2;
            other.localPosition = new Vector3(0.0f, newY, 0.0f);
            other.localScale = new Vector3(1.0f, (4.5f - newY) * 2, 1);
        }
    }

    public void ResetPos()
    {
        tr.localPosition = new Vector3(0.0f, 10.0f, 0.0f);
        other.localPosition = new Vector3(0.0f, 20.0f, 0.0f);
    }
}
