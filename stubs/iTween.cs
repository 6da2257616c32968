// Stand-in for iTween, the tweening library: each tween lands on its end at once, then sends its
// "oncomplete" message to its "oncompletetarget", as iTween does when a tween ends.
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { easeInCirc, linear }

    public static Hashtable Hash(params object[] _args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i < _args.Length; i += 2)
        {
            table[_args[i]] = _args[i + 1];
        }
        return table;
    }

    public static void ScaleTo(GameObject _target, Hashtable _args)
    {
        Vector3 scale = _target.transform.localScale;
        _target.transform.localScale = new Vector3(Axis(_args, "x", scale.x), Axis(_args, "y", scale.y), Axis(_args, "z", scale.z));
        Complete(_args);
    }

    /// <summary>A shake ends where it began, so the position is left as it is.</summary>
    public static void ShakePosition(GameObject _target, Hashtable _args)
    {
        Complete(_args);
    }

    /// <summary>Nothing is left running to stop: every tween has already ended.</summary>
    public static void Stop() { }

    static float Axis(Hashtable _args, string _axis, float _current)
    {
        return _args.ContainsKey(_axis) ? (float)_args[_axis] : _current;
    }

    static void Complete(Hashtable _args)
    {
        if (_args["oncomplete"] is string method)
        {
            ((GameObject)_args["oncompletetarget"]).SendMessage(method);
        }
    }
}
