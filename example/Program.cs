/*
 * Runs the game from text commands: Main points Engine at Scenes.Build, loads the splash scene and
 * feeds each input line to Run until input ends or Engine.quit is set. Run checks the command name
 * and word count against the commands table, then drives Input, the engine's frame clock, contacts
 * or a GameObject message. The helpers Key, Axis, Number and Find throw FormatException on a bad
 * word, and Run turns that into the answer. Show reads the scene back as text, one line per
 * object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's other part: starts the game at scene 0 and runs typed commands, one a line, until
/// the input ends or the game quits. Frames are 1/60 s.
/// </summary>
public static class Program
{
    /// <summary>
    /// Button names that hold and release accept besides KeyCode names.
    /// </summary>
    static readonly string[] buttons = { "Submit", "360_A", "360_B", "360_X", "360_Y", "360_Start" };
    /// <summary>
    /// The only names the axis command accepts.
    /// </summary>
    static readonly string[] axes = { "Horizontal", "Vertical", "360_DPAD_Horizontal", "360_DPAD_Vertical" };
    // How many words each command needs after its name.
    static readonly Dictionary<string, int> commands = new Dictionary<string, int>
    {
        { "hold", 1 }, { "release", 1 }, { "axis", 2 }, { "mouse", 2 }, { "joystick", 0 },
        { "wait", 1 }, { "click", 2 }, { "touch", 2 }, { "part", 2 }, { "show", 0 }
    };

    public static void Main()
    {
        // Must be set before Load, which calls sceneBuilder to fill the scene; without it the
        // scene stays empty.
        Engine.sceneBuilder = Scenes.Build;
        // Load runs Awake and Start before returning, so the first command already finds the scene
        // started.
        Engine.Load(StaticManager.splashScene);
        string line;
        // Quit is tested before each read, so no line is read after a command makes the game quit.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string answer = Run(line);
            if (answer != "")
            {
                Console.WriteLine(answer);
            }
        }
    }

    // Runs one command; returns what it has to say, or "".
    public static string Run(string line)
    {
        // Runs of spaces count as one separator; tabs are not separators and stay inside a word.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int needed;
        if (words.Length == 0)
        {
            return "";
        }
        // The lookup is case-sensitive, so "Wait" is an unknown command.
        if (!commands.TryGetValue(words[0], out needed))
        {
            return "Unknown command: " + words[0];
        }
        // Extra words are allowed; only too few are refused, so "click Menu" answers "click needs
        // 2 more words".
        if (words.Length - 1 < needed)
        {
            return words[0] + " needs " + needed + " more words";
        }
        try
        {
            switch (words[0])
            {
                case "hold":
                    Input.Hold(Key(words[1]));
                    break;
                case "release":
                    Input.Release(Key(words[1]));
                    break;
                case "axis":
                    Input.SetAxis(Axis(words[1]), Number(words[2]));
                    break;
                case "mouse":
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                    break;
                case "joystick":
                    // All words after the name join into one device name, so "joystick Pad One"
                    // sets the single name "Pad One"; a bare "joystick" clears the list.
                    Input.SetJoystickNames(words.Length > 1 ? new[] { string.Join(" ", words.Skip(1)) } : new string[0]);
                    break;
                case "wait":
                    // Seconds become whole frames: "wait 0.5" runs 30 frames, "wait 0.004" rounds
                    // to 0 and runs none; a quit stops the loop early.
                    for (int frames = (int)Math.Round(Number(words[1]) * 60); frames > 0 && !Engine.quit; frames--)
                    {
                        Engine.Frame();
                    }
                    break;
                case "click":
                    GameObject target = Find(words[1]);
                    // The optional fourth word sets the slider before the message is sent, so the
                    // handler reads the new value, as in "click Options X 0.5".
                    if (words.Length > 3)
                    {
                        Slider slider = target.GetComponent<Slider>();
                        if (slider == null)
                        {
                            throw new FormatException(words[1] + " has no slider");
                        }
                        slider.value = Number(words[3]);
                    }
                    target.SendMessage(words[2]);
                    break;
                case "touch":
                    // Meet sends Enter at once if both objects have enabled colliders of one kind;
                    // each later frame sends Stay.
                    Engine.Meet(Find(words[1]), Find(words[2]));
                    break;
                case "part":
                    // Exit is sent only if the pair was touching.
                    Engine.Part(Find(words[1]), Find(words[2]));
                    break;
                case "show":
                    // Show's listing is returned as is, without the quit note.
                    return Show();
            }
        }
        catch (FormatException e)
        {
            // Only FormatException is caught here; any other exception leaves Run.
            return e.Message;
        }
        return Engine.quit ? "The game has quit." : "";
    }

    static string Key(string name)
    {
        KeyCode key;
        // A numeric word such as "13" also passes, since Enum.TryParse accepts numbers.
        if (!buttons.Contains(name) && !Enum.TryParse(name, out key))
        {
            throw new FormatException("Unknown key or button: " + name);
        }
        return name;
    }

    static string Axis(string name)
    {
        if (!axes.Contains(name))
        {
            throw new FormatException("Unknown axis: " + name);
        }
        return name;
    }

    static float Number(string word)
    {
        float value;
        // Invariant culture: "0.5" parses, "0,5" is refused; signs and exponents are allowed.
        if (!float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
        {
            throw new FormatException("Not a number: " + word);
        }
        return value;
    }

    static GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null)
        {
            throw new FormatException("No object named " + name);
        }
        return found;
    }

    // The level, StaticManager's fields, and a line per object with what it shows.
    static string Show()
    {
        List<string> lines = new List<string> { "level " + Application.loadedLevel };
        // Every public static field of StaticManager on one line as name=value; a null field shows
        // as an empty value.
        lines.Add(string.Join(" ", typeof(StaticManager).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(f => f.Name + "=" + Convert.ToString(f.GetValue(null), CultureInfo.InvariantCulture))));
        foreach (GameObject o in Engine.Objects())
        {
            string line = o.name + " " + o.transform.position;
            Text text = o.GetComponent<Text>();
            if (text != null && text.enabled)
            {
                // Newlines are escaped and tabs flattened so each object stays on one line; null
                // text shows as "".
                line += " text \"" + (text.text ?? "").Replace("\n", "\\n").Replace("\t", " ") + "\"";
            }
            Image image = o.GetComponent<Image>();
            if (image != null && image.enabled)
            {
                line += " image " + (image.sprite == null ? "none" : image.sprite.name);
            }
            Renderer renderer = o.GetComponent<Renderer>();
            if (renderer != null)
            {
                line += " material " + renderer.material.name + (renderer.material.mainTexture == null ? "" : " " + renderer.material.mainTexture.name);
            }
            Animator animator = o.GetComponent<Animator>();
            if (animator != null)
            {
                AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo(0);
                // The state is found by testing each state the animator can be in, its transition
                // targets and the entry state, with IsName; the call itself returns a finished 1 s
                // state to entry.
                line += " state " + animator.transitions.Values.Append(Animator.entryState).First(s => state.IsName(s));
                if (animator.trueBools.Any())
                {
                    line += " bools " + string.Join(" ", animator.trueBools);
                }
            }
            // GUI.drawn holds what OnGUI drew in the last frame, matched to its owner.
            foreach (var drawing in GUI.drawn.Where(d => d.owner == o))
            {
                line += string.Format(CultureInfo.InvariantCulture, " draws {0} at ({1}, {2}) alpha {3:0.##}",
                    drawing.image.name, drawing.position.x, drawing.position.y, drawing.color.a);
            }
            Quaternion rotation = o.transform.rotation;
            // A fighter built with a quarter turn about y has its forward (0, 0, 1) turned to
            // about (1, 0, 0).
            if (rotation.x != 0 || rotation.y != 0 || rotation.z != 0)
            {
                line += " faces " + rotation * new Vector3(0, 0, 1);
            }
            if (o.transform.localScale != new Vector3(1, 1, 1))
            {
                line += " scale " + o.transform.localScale;
            }
            AudioSource audio = o.GetComponent<AudioSource>();
            // A clip is listed even when silent; "playing" is added while the engine clock is
            // before its end.
            if (audio != null && audio.clip != null)
            {
                line += string.Format(CultureInfo.InvariantCulture, " sound {0} volume {1:0.##}", audio.clip.name, audio.volume)
                    + (audio.isPlaying ? " playing" : "");
            }
            ParticleSystem particles = o.GetComponent<ParticleSystem>();
            if (particles != null && particles.isPlaying)
            {
                line += " particles";
            }
            if (image != null && image.enabled && image.fillAmount < 1)
            {
                line += string.Format(CultureInfo.InvariantCulture, " fill {0:0.##}", image.fillAmount);
            }
            Graphic graphic = o.GetComponent<Graphic>();
            if (graphic != null && graphic.enabled)
            {
                Color c = graphic.color;
                // Only a colour other than opaque white is listed.
                if (c.r != 1 || c.g != 1 || c.b != 1 || c.a != 1)
                {
                    line += string.Format(CultureInfo.InvariantCulture, " colour ({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", c.r, c.g, c.b, c.a);
                }
            }
            lines.Add(line);
        }
        // One answer can span many lines: level, fields, then one per object.
        return string.Join("\n", lines);
    }
}
