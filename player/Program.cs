/*
 * Drives the game from text commands, standing in for the engine and its user. A background thread
 * reads standard input into a queue. The main loop runs about sixty frames a second while no
 * command waits. A command is applied either by setting the stub Input state and running frames,
 * or by calling a behaviour directly. After each command that succeeds, one more frame runs and a
 * text picture of the scene is printed. The loop ends when Application.Quit sets Engine.Quitting,
 * or when input has closed and every queued command has been taken.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: runs the frame loop in real time, takes one command a line from
/// standard input, and after each runs one frame and prints the screen.
/// </summary>
public static class Program
{
    /// <summary>
    /// Each frame lasts 1000/60 ms, which is about 16.67 ms.
    /// </summary>
    private const double FRAME_SECONDS = 1.0 / 60.0;

    public static void Main()
    {
        // This must be set before the first Engine.Frame. LoadLevel only records the index, and
        // the next frame passes that index to BuildLevel.
        Engine.BuildLevel = Scenes.Build;
        Application.LoadLevel(0);
        // A thread-safe queue between the reader thread and this loop, with no size limit.
        BlockingCollection<string> commands = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                commands.Add(line);
            }
            // Once the queue is drained, IsCompleted becomes true, which ends the main loop at the
            // end of input.
            commands.CompleteAdding();
        });
        // As a background thread, the reader blocked in ReadLine does not keep the process alive
        // after Main returns.
        reader.IsBackground = true;
        reader.Start();

        // The first frame builds level 0, and the first screen is printed before any command is
        // read.
        Frame();
        PrintScreen();
        while (!Engine.Quitting && !commands.IsCompleted)
        {
            string command;
            // TryTake without a timeout returns at once, so game time keeps flowing in real time
            // between commands.
            if (!commands.TryTake(out command))
            {
                Frame();
            }
            else if (Execute(command) && !Engine.Quitting)
            {
                // A failed command has already printed its own line, so only a command that
                // succeeds prints a screen. Nothing is printed once the game is quitting.
                Frame();
                PrintScreen();
            }
        }
    }

    /// <summary>
    /// One frame, then the rest of its sixtieth of a second.
    /// </summary>
    private static void Frame()
    {
        Stopwatch stopwatch = Stopwatch.StartNew();
        Engine.Frame();
        // For example, a frame taking 5 ms gives (int)(16.67 - 5) = 11 ms of sleep. A frame of 17
        // ms or more gives no sleep at all.
        int rest = (int)(FRAME_SECONDS * 1000 - stopwatch.ElapsedMilliseconds);
        if (rest > 0)
        {
            Thread.Sleep(rest);
        }
    }

    private static void Run(float seconds)
    {
        Stopwatch stopwatch = Stopwatch.StartNew();
        // The time is checked before each frame. So "wait 0" runs no frame, and "wait 1" runs
        // about 60, the last of which may end past the second.
        while (stopwatch.Elapsed.TotalSeconds < seconds && !Engine.Quitting)
        {
            Frame();
        }
    }

    /// <summary>
    /// Returns false, after one line saying so, for an unknown command or object.
    /// </summary>
    private static bool Execute(string command)
    {
        // Repeated spaces are ignored. An empty line gives no words, so words[0] throws
        // IndexOutOfRangeException and is reported as an unknown command.
        string[] words = command.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                case "click":
                    GameObject target = Find(words[1]);
                    // A button scaled to 0 on x is the one PrintScreen lists as hidden, and
                    // clicking it does nothing. The command still counts as known whenever the
                    // object is found.
                    if (target != null && target.transform.localScale.x != 0f && target.GetComponent<IPointerDownHandler>() != null)
                    {
                        Report(() => target.GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData()));
                    }
                    return Known(target, words[1]);
                case "tile":
                    Map map = Map.GetInstance();
                    // A non-number or an overflowing coordinate throws FormatException or
                    // OverflowException. A coordinate outside the array throws
                    // IndexOutOfRangeException. All three end in "unknown command".
                    Case tile = map == null ? null : map.carte[int.Parse(words[1]), int.Parse(words[2])];
                    if (tile != null)
                    {
                        // Goes through SendMessage, so OnMouseDown runs on every behaviour of the
                        // tile.
                        tile.gameObject.SendMessage("OnMouseDown");
                    }
                    return Known(tile, "tile " + words[1] + " " + words[2]);
                case "hold":
                    int button = int.Parse(words[1]);
                    // A button index past the end of mouseButtons throws IndexOutOfRangeException,
                    // which is caught below.
                    Input.mouseButtons[button] = true;
                    // The button is held for real seconds. For example, "hold 0 0.5" keeps it down
                    // for about 30 frames.
                    Run(Number(words[2]));
                    Input.mouseButtons[button] = false;
                    return true;
                case "drag":
                    // Button 1 and both mouse axes last for exactly one frame. Then every axis is
                    // cleared, not only these two.
                    Input.mouseButtons[1] = true;
                    Input.axes["Mouse X"] = Number(words[1]);
                    Input.axes["Mouse Y"] = Number(words[2]);
                    Frame();
                    Input.mouseButtons[1] = false;
                    Input.axes.Clear();
                    return true;
                case "key":
                    // A key name that is not in KeyCode makes Enum.Parse throw ArgumentException,
                    // which is reported as an unknown command.
                    KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
                    Input.keys.Add(key);
                    Run(Number(words[2]));
                    Input.keys.Remove(key);
                    return true;
                case "slide":
                    GameObject sliderObject = Find(words[1]);
                    Slider slider = sliderObject == null ? null : sliderObject.GetComponent<Slider>();
                    if (slider != null)
                    {
                        slider.value = Number(words[2]);
                    }
                    return Known(slider, words[1]);
                case "wait":
                    Run(Number(words[1]));
                    return true;
                default:
                    // Any other first word is taken as OBJECT.method. Further words are ignored.
                    return Call(words[0]);
            }
        }
        catch (Exception exception) when (exception is IndexOutOfRangeException || exception is FormatException || exception is OverflowException || exception is ArgumentException)
        {
            // Only these four exception types, which come from missing words, bad numbers, bad
            // indexes and bad key names, become "unknown command". Any other exception leaves
            // Execute.
            Console.WriteLine("unknown command: " + command);
            return false;
        }
    }

    private static float Number(string word)
    {
        // The invariant culture makes "0.5" parse the same under every system locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    private static bool Known(object found, string name)
    {
        if (found == null)
        {
            Console.WriteLine("unknown object: " + name);
        }
        return found != null;
    }

    /// <summary>
    /// OBJECT.method: the public method without arguments on a component of the active object, as
    /// a UI button or event trigger wired in a scene calls it.
    /// </summary>
    private static bool Call(string command)
    {
        // The last dot splits the command, so "A.B.Open" means object "A.B" and method "Open". A
        // dot at index 0 or no dot at all is rejected.
        int dot = command.LastIndexOf('.');
        if (dot <= 0)
        {
            Console.WriteLine("unknown command: " + command);
            return false;
        }
        GameObject target = Find(command.Substring(0, dot));
        // The search also walks active descendants. The check below keeps only the target's own
        // components.
        foreach (Component component in target == null ? new Component[0] : target.GetComponentsInChildren<Component>())
        {
            // Empty parameter types restrict the match to public instance methods that take no
            // arguments, inherited ones included.
            MethodInfo method = component.GetType().GetMethod(command.Substring(dot + 1), BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
            // Only the object's own components, not its children's.
            if (component.gameObject == target && method != null)
            {
                // The first component in component order that has the method is the only one
                // called.
                Report(() => method.Invoke(component, null));
                return true;
            }
        }
        Console.WriteLine("unknown object or method: " + command);
        return false;
    }

    /// <summary>
    /// An exception in a script is logged, and the game goes on.
    /// </summary>
    private static void Report(System.Action action)
    {
        try
        {
            action();
        }
        catch (Exception exception)
        {
            // Invoke wraps a script's exception in TargetInvocationException, so the inner
            // exception is printed instead.
            Console.Error.WriteLine(exception is TargetInvocationException ? exception.InnerException : exception);
        }
    }

    /// <summary>
    /// The first active object of that name, in scene order.
    /// </summary>
    private static GameObject Find(string name)
    {
        // The search is depth first, each parent before its children. GetComponentsInChildren
        // yields only active objects, so inactive ones are never found.
        foreach (GameObject root in Engine.Roots)
        {
            foreach (Transform transform in root.GetComponentsInChildren<Transform>())
            {
                if (transform.name == name)
                {
                    return transform.gameObject;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// What a person would see: every active object in scene order, indented by depth, with what it
    /// shows; while the map is shown, the camera's position and the map, row y=24 at the top.
    /// </summary>
    private static void PrintScreen()
    {
        StringBuilder screen = new StringBuilder("== screen ==\n");
        // A marker shows on a tile only when both positions are equal.
        HashSet<Vector3> markers = new HashSet<Vector3>();
        foreach (GameObject root in Engine.Roots)
        {
            // Only root objects are checked here, which is where Instantiate puts clones.
            if (root.name == Scenes.MarkerName && root.activeInHierarchy && root.renderer.enabled)
            {
                markers.Add(root.transform.position);
            }
            // List leaves out markers and tiles. Those are drawn in the grid below instead.
            List(screen, root, 0);
        }
        Map map = Map.GetInstance();
        if (map != null && map.gameObject.activeInHierarchy && map.IsActive())
        {
            screen.Append("camera " + Point(Camera.main.transform.position) + "\n");
            // Rows are printed from the top down. With a size of 25, that is y = 24 down to 0.
            for (int y = (int)Map.getSizeCarte() - 1; y >= 0; y--)
            {
                for (int x = 0; x < Map.getSizeCarte(); x++)
                {
                    screen.Append(TileChar(map.carte[x, y], markers));
                }
                screen.Append('\n');
            }
        }
        Console.WriteLine(screen.ToString());
    }

    private static void List(StringBuilder screen, GameObject gameObject, int depth)
    {
        // An inactive object is skipped together with all of its children.
        if (!gameObject.activeInHierarchy || gameObject.GetComponent<Case>() != null || gameObject.name == Scenes.MarkerName)
        {
            return;
        }
        List<string> shown = new List<string>();
        Text text = gameObject.GetComponent<Text>();
        Slider slider = gameObject.GetComponent<Slider>();
        Scrollbar scrollbar = gameObject.GetComponent<Scrollbar>();
        Animator animator = gameObject.GetComponent<Animator>();
        if (gameObject.GetComponent<Button>() != null && gameObject.transform.localScale.x == 0f)
        {
            shown.Add("hidden");
        }
        if (text != null && text.text != "")
        {
            // For example, "Day 3\n" becomes "Day 3 / ", and the trim then leaves "Day 3".
            shown.Add(text.text.Replace("\n", " / ").TrimEnd(' ', '/'));
        }
        if (slider != null)
        {
            shown.Add("value " + slider.value.ToString(CultureInfo.InvariantCulture));
        }
        if (scrollbar != null)
        {
            // For example, 0.333 prints as "0.33" and 1 prints as "1".
            shown.Add("size " + scrollbar.size.ToString("0.##", CultureInfo.InvariantCulture));
        }
        if (gameObject.GetComponent<Rigidbody2D>() != null)
        {
            shown.Add("at " + Point(gameObject.transform.position));
        }
        if (animator != null && animator.triggers.Count > 0)
        {
            shown.Add("triggers " + string.Join(" ", animator.triggers));
        }
        // The line format is two spaces per depth level, then the name, then ": " with the shown
        // parts joined by ", ". The ": " and parts appear only if there are any.
        screen.Append(new string(' ', depth * 2) + gameObject.name + (shown.Count > 0 ? ": " + string.Join(", ", shown) : "") + "\n");
        for (int index = 0; index < gameObject.transform.childCount; index++)
        {
            List(screen, gameObject.transform.GetChild(index).gameObject, depth + 1);
        }
    }

    private static string Point(Vector3 point)
    {
        return "(" + point.x.ToString("0.##", CultureInfo.InvariantCulture) + ", " + point.y.ToString("0.##", CultureInfo.InvariantCulture) + ")";
    }

    /// <summary>
    /// Unseen #, selected *, else the icon: maison H, Ruine R, Zombi Z, none .; under a marker E.
    /// </summary>
    private static char TileChar(Case tile, HashSet<Vector3> markers)
    {
        // The colours are compared exactly with the two tile colours. The checks go in order:
        // marker, unseen, selected, then icon.
        Color color = tile.renderer.material.color;
        // The icon must be the tile's first child, and its SpriteRenderer is read. A tile without
        // a child throws here.
        Sprite icon = tile.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
        if (markers.Contains(tile.transform.position))
        {
            return 'E';
        }
        if (color.Equals(tile.UnvisistedColor))
        {
            return '#';
        }
        if (color.Equals(tile.selected))
        {
            return '*';
        }
        if (icon == null)
        {
            return '.';
        }
        // Any icon name other than "maison" or "Ruine" prints as 'Z'.
        return icon.name == "maison" ? 'H' : icon.name == "Ruine" ? 'R' : 'Z';
    }
}
