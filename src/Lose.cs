/*
 * Marks the player as lost when any 2D trigger enters this object and shows a message; ResetText
 * clears both the message and the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lose : MonoBehaviour
{
    [SerializeField]
    private Text text;
    public bool isDead;
    void Start()
    {
        isDead = false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        text.text = "You Lost!";
        isDead = true;
    }

    public void ResetText()
    {
        text.text = "";
        isDead = false;
    }
}
