// Stand-in for the Unity player, and the program's Main: loads the view in Layout.txt as the scene,
// runs its lifecycle, then takes one command a line from standard input (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Player
{
    const float m_frameLength = 0.125f;

    public static void Main()
    {
        Load();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                // As in Unity, an exception is logged and the game goes on.
                Console.WriteLine(e);
            }
        }
    }

    /// <summary>Destroys the old scene, then builds Layout.txt afresh and runs Awake, OnEnable and Start.</summary>
    public static void Load()
    {
        Object.m_gameObjects.ToList().ForEach(Object.Destroy);
        MonoBehaviour.ResetLoop();

        var made = new Dictionary<string, GameObject>();
        var hidden = new HashSet<GameObject>();
        foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Layout.txt")))
        {
            if (line.Trim().Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            string[] parts = line.TrimStart('-').Split(':');
            GameObject gameObject = Make(made, parts[0].Trim());
            foreach (string typeName in parts[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                gameObject.AddComponent(typeof(Player).Assembly.GetTypes().First(type => type.Name == typeName));
            }
            if (line.StartsWith("-"))
            {
                hidden.Add(gameObject);
            }
        }
        // Everything was built inactive; the roots are set last, so each wakes its whole tree at once.
        foreach (GameObject gameObject in made.Values.OrderBy(go => go.transform.parent == null))
        {
            gameObject.SetActive(!hidden.Contains(gameObject));
        }
        MonoBehaviour.RunStarts();
    }

    static GameObject Make(Dictionary<string, GameObject> _made, string _path)
    {
        if (!_made.TryGetValue(_path, out GameObject gameObject))
        {
            int split = _path.LastIndexOf('/');
            Transform parent = split < 0 ? null : Make(_made, _path.Substring(0, split)).transform;
            gameObject = new GameObject(_path.Substring(split + 1));
            gameObject.SetActive(false);
            gameObject.transform.parent = parent;
            _made[_path] = gameObject;
        }
        return gameObject;
    }

    /// <summary>The object at a path from a root object, such as "UI Root/UIMode", shown or hidden.</summary>
    public static GameObject Find(string _path)
    {
        string[] names = _path.Split('/', 2);
        GameObject root = Object.m_gameObjects.FirstOrDefault(go => go.transform.parent == null && go.name == names[0]);
        if (root == null || names.Length == 1)
        {
            return root;
        }
        return root.transform.FindChild(names[1])?.gameObject;
    }

    /// <summary>Carries out one command: `show`, `back`, `wait SECONDS` or `PATH METHOD`.</summary>
    public static void Run(string _line)
    {
        string line = _line.Trim();
        if (line == "show")
        {
            Show();
        }
        else if (line == "back")
        {
            Input.m_keysDown.Add(KeyCode.Escape);
            MonoBehaviour.RunFrame(m_frameLength);
            Input.m_keysDown.Clear();
        }
        else if (line.StartsWith("wait "))
        {
            for (float left = float.Parse(line.Substring(5), CultureInfo.InvariantCulture); left > 0f; left -= m_frameLength)
            {
                MonoBehaviour.RunFrame(Math.Min(m_frameLength, left));
            }
        }
        else if (line.Length > 0)
        {
            Tap(line);
        }
    }

    /// <summary>What an NGUI button bound to METHOD of the object at PATH does: calls it on that object's scripts, shown or hidden.</summary>
    static void Tap(string _line)
    {
        int split = _line.LastIndexOf(' ');
        string path = split < 0 ? _line : _line.Substring(0, split);
        string method = _line.Substring(split + 1);
        GameObject target = Find(path);
        if (target == null)
        {
            Console.WriteLine("no object " + path);
        }
        else if (!target.Send(method))
        {
            Console.WriteLine("no method " + method + " on " + path);
        }
    }

    /// <summary>The renderer's stand-in: every active object by path, with its components' state.</summary>
    static void Show()
    {
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "time {0:0.###}, time scale {1}", Time.time, Time.timeScale));
        foreach (GameObject gameObject in Object.m_gameObjects.Where(go => go.activeInHierarchy))
        {
            string text = PathOf(gameObject.transform);
            Transform transform = gameObject.transform;
            if (!transform.position.Equals(new Vector3()))
            {
                text += " position " + Format(transform.position);
            }
            if (!transform.localScale.Equals(new Vector3(1f, 1f, 1f)))
            {
                text += " scale " + Format(transform.localScale);
            }
            foreach (Component component in gameObject.m_components.Skip(1))
            {
                text += " | " + component.GetType().Name;
                if (component is UILabel label)
                {
                    text += " \"" + label.text + "\" size " + label.fontSize;
                }
                if (component is UI2DSprite sprite)
                {
                    text += " " + (sprite.sprite2D == null ? "no sprite" : sprite.sprite2D.name) + " colour " + Math.Round(sprite.color.r * 255f) + "/" + Math.Round(sprite.color.g * 255f) + "/" + Math.Round(sprite.color.b * 255f);
                }
                if (component is Behaviour behaviour && !behaviour.enabled)
                {
                    text += " (disabled)";
                }
            }
            Console.WriteLine(text);
        }
    }

    static string PathOf(Transform _transform)
    {
        return _transform.parent == null ? _transform.gameObject.name : PathOf(_transform.parent) + "/" + _transform.gameObject.name;
    }

    static string Format(Vector3 _vector)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", _vector.x, _vector.y, _vector.z);
    }
}
