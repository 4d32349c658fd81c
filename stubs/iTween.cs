// Stand-in for the iTween tween library: each tween applies its end state at once. MoveTo and
// RotateTo set the given axes (local with "islocal"); MoveFrom, ScaleFrom and PunchScale leave the
// object where it is; ValueTo sends its "onupdate" message with the "to" value.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeOutSine, easeInOutSine, easeOutBack, easeInOutBack, punch }

    public enum LoopType { pingPong }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    static Vector3 Axes(Vector3 v, Hashtable args)
    {
        if (args.ContainsKey("x")) v.x = Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y")) v.y = Convert.ToSingle(args["y"]);
        if (args.ContainsKey("z")) v.z = Convert.ToSingle(args["z"]);
        return v;
    }

    static bool IsLocal(Hashtable args)
    {
        return args.ContainsKey("islocal") && (bool)args["islocal"];
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        if (IsLocal(args)) t.localPosition = Axes(t.localPosition, args);
        else t.position = Axes(t.position, args);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        if (IsLocal(args)) t.localEulerAngles = Axes(t.localEulerAngles, args);
        else t.eulerAngles = Axes(t.eulerAngles, args);
    }

    public static void MoveFrom(GameObject target, Hashtable args)
    {
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
    }

    public static void PunchScale(GameObject target, Hashtable args)
    {
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        target.SendMessage((string)args["onupdate"], args["to"]);
    }
}
