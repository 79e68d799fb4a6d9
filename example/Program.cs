// The host: the Unity player's scene and the Android app (see README).
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Builds a small scene by hand, then runs it from console commands, one per line, until input ends
// or Application.quitting fires. A frames command sets the held input and steps every object
// through FixedUpdate and Update, with the player moved by gravity and its body's velocity between
// the two calls. The other commands send one message or call reset methods directly. After each
// command one status line is printed with its parts joined by " | ", and the invariant culture
// keeps its decimals written with a dot.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// The object list is static, so clearing it lets the program run again in the same process without
// objects from an earlier run receiving messages.
GameObject.all.Clear();
bool quit = false;
// The loop checks this flag before each line and each frame, so a quit stops the current frames
// command and ends the program.
Application.quitting += () => quit = true;

Text scoreText = new(), highScoreText = new(), message = new();
var finish = new GameObject("Finish") { tag = "Finish" };
var lose = finish.AddComponent<Lose>();
Set(lose, "text", message);

// The bottom part comes first, to see the pair pass -20 before its parent wraps it.
var bottom = new GameObject("ObsticleBottom");
bottom.AddComponent<ObsticleDown>();
var top = new GameObject("ObsticleTop");
var pair = new GameObject("Obsticles");
var holder = pair.AddComponent<ObsticleHolder>();
// With the pair at (20, 0, 0), the bottom starts at world y -3 and the top at 2.5, a gap of 5.5.
pair.transform.position = new Vector3(20, 0, 0);
bottom.transform.parent = top.transform.parent = pair.transform;
bottom.transform.localPosition = new Vector3(0, -3, 0);
top.transform.localPosition = new Vector3(0, 2.5f, 0);

var player = new GameObject("Player");
player.transform.position = new Vector3(-5, 0, 0);
var body = player.AddComponent<Rigidbody2D>();
var collider = player.AddComponent<Collider2D>();
var controller = player.AddComponent<PlayerCpntroller>();
Set(controller, "scoreText", scoreText);
Set(controller, "highScoreText", highScoreText);
Set(controller, "text", message);

var exchanger = new GameObject("DataExchanger").AddComponent<DataExchanger>();
exchanger.fld = new InputField();
// Type.GetType("Activity") resolves to the class at the end of this file, so static calls on
// currentActivity reach its methods.
com.unity3d.player.UnityPlayer.currentActivity = new AndroidJavaClass("Activity");

// Start reaches every object once, in creation order, before any command is read.
Send("Start");
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ');
    if (words[0] == "frames")
    {
        // The optional third word sets the input for the whole command: touch gives one touch,
        // jump holds the Jump key, and any other word, such as escape, is held under its own name;
        // clearing first keeps input from carrying over.
        string hold = words.Length > 2 ? words[2] : "";
        Input.touchCount = hold == "touch" ? 1 : 0;
        Input.held.Clear();
        Input.held.Add(hold == "jump" ? "Jump" : hold);
        // A missing or non-numeric count makes this throw.
        for (int i = int.Parse(words[1]); i > 0 && !quit; i--)
        {
            Send("FixedUpdate");
            // With the 0.02 s step, each frame lowers velocity.y by 0.1962, so from rest the first
            // frame drops the player by 0.003924.
            body.velocity.y -= 9.81f * Time.fixedDeltaTime;
            player.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * Time.fixedDeltaTime;
            Send("Update");
        }
    }
    else if (words[0] == "pass")
        player.SendMessage("OnTriggerEnter2D", null);
    else if (words[0] == "hit")
        finish.SendMessage("OnTriggerEnter2D", collider);
    else if (words[0] == "restart")
    {
        controller.resetScore();
        lose.ResetText();
        holder.ResetSpeed();
    }
    else if (words[0] == "message")
        exchanger.gameObject.SendMessage("ShowMessage", line.Substring(Math.Min(8, line.Length)));
    else if (words[0] == "send")
        exchanger.PassDataToAndroid();
    Vector3 at = player.transform.position;
    Console.WriteLine($"{scoreText.text} | {highScoreText.text} | {message.text} | field {exchanger.fld.text} | player {at.x:F2},{at.y:F2} | "
        + $"pair {pair.transform.position.x:F2} bottom {bottom.transform.position.y:F2} top {top.transform.position.y:F2}");
}

void Send(string methodName)
{
    // Objects get each message in the order they were created.
    foreach (var o in GameObject.all)
        o.SendMessage(methodName);
}

// Sets a [SerializeField] field, as the scene does.
static void Set(object component, string fieldName, object value) =>
    component.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);

/// <summary>
/// Its static method prints whatever text is passed to it.
/// </summary>
public class Activity
{
    public static void setDataFromUnity(string text) => Console.WriteLine("Android got: " + text);
}
