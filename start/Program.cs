// The host: plays the Unity player's part. It registers the scenes, loads "StartScene", then reads
// commands, one a line, from standard input and prints each command's result:
//   load SCENE                              Application.LoadLevel(SCENE)
//   call OBJECT Component[.member].method [args]  a click whose listener calls that method
//   set OBJECT Component.member[.member] V  typing into a field, ticking a toggle
//   key KEYCODE                             a key press in the next frame
//   frames N                                run N frames
//   show                                    each active Text of the scene with its object path
// A word with spaces is written in double quotes. load, call, set and key each run one frame after.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each command becomes Player calls or reflection on a component of an active scene object, and
/// its result is printed after the echoed command.
/// </summary>
public static class Program
{
    public static int Main()
    {
        // The scene table and array lengths reach Player before the first scene loads.
        Scenes.Register();
        Player.LoadScene("StartScene");
        Player.Frame();
        Console.WriteLine("loaded StartScene");
        string sLine;
        while ((sLine = Console.ReadLine()) != null)
        {
            // Blank lines and lines starting with # print nothing, so a command script can hold
            // its own comments.
            if (sLine.Trim().Length == 0 || sLine.TrimStart().StartsWith("#"))
                continue;
            Console.WriteLine("> " + sLine.Trim());
            try
            {
                Console.WriteLine(Run(sLine));
            }
            catch (Exception e)
            {
                // Reflection wraps a thrown exception in TargetInvocationException, so the inner
                // message is printed; after any error the loop goes on with the next line.
                Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException.Message : e.Message));
            }
        }
        return 0;
    }

    /// <summary>Carries out one command and gives what it prints.</summary>
    public static string Run(string sLine)
    {
        // An empty line gives no words, so asWords[0] would throw; Main skips such lines first.
        List<string> asWords = split(sLine);
        string sCommand = asWords[0];
        switch (sCommand)
        {
            case "load":
                Application.LoadLevel(asWords[1]);
                endFrame();
                return "loaded " + Application.loadedLevelName;
            case "call":
                return call(asWords[1], asWords[2], asWords.Skip(3).ToArray());
            case "set":
                // The remaining words are joined with single spaces, so an unquoted value of
                // several words still works, but runs of spaces shrink to one.
                return set(asWords[1], asWords[2], string.Join(" ", asWords.Skip(3)));
            case "key":
                // The key name is matched ignoring case, so "escape" gives KeyCode.Escape.
                Player.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), asWords[1], true));
                Player.Frame();
                return "pressed " + asWords[1];
            case "frames":
                Player.Frames(int.Parse(asWords[1]));
                return "frame " + Player.FrameCount + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s";
            case "show":
                return show();
        }
        throw new ArgumentException("unknown command " + sCommand);
    }

    static string call(string sObject, string sMember, string[] asArgs)
    {
        (Component kComponent, string sPath) = component(sObject, sMember);
        string[] asMembers = sPath.Split('.');
        object kTarget = kComponent;
        for (int i = 0; i < asMembers.Length - 1; i++)
            kTarget = get(kTarget, asMembers[i]);
        string sMethod = asMembers.Last();
        // Only the name and the argument count decide, not the parameter types; of overloads with
        // the same count the first that reflection lists wins.
        MethodInfo kMethod = kTarget.GetType().GetMethods().FirstOrDefault(m => m.Name == sMethod && m.GetParameters().Length == asArgs.Length)
            ?? throw new ArgumentException("no method " + sMember + " with " + asArgs.Length + " arguments");
        ParameterInfo[] akParameters = kMethod.GetParameters();
        // Example: call University "University.m_kPanelApplicants.SetActive" true walks the field
        // to the GameObject and converts "true" to bool.
        object[] akValues = asArgs.Select((s, i) => convert(s, akParameters[i].ParameterType)).ToArray();
        object kResult = kMethod.Invoke(kTarget, akValues);
        // A coroutine runs on the component named in the command, even when the method sits deeper
        // in the path; without a MonoBehaviour it is printed unstarted.
        if (kResult is IEnumerator kRoutine && kComponent is MonoBehaviour kBehaviour)
        {
            kBehaviour.StartCoroutine(kRoutine);
            kResult = "started " + sMethod;
        }
        if (kResult is Array akItems)
            kResult = string.Join(" | ", akItems.Cast<object>().Select(o => Convert.ToString(o, CultureInfo.InvariantCulture)));
        endFrame();
        // A void method prints "ok"; a null result prints an empty line.
        return kMethod.ReturnType == typeof(void) ? "ok" : Convert.ToString(kResult, CultureInfo.InvariantCulture);
    }

    static string set(string sObject, string sMember, string sValue)
    {
        (Component kComponent, string sPath) = component(sObject, sMember);
        string[] asMembers = sPath.Split('.');
        object kTarget = kComponent;
        for (int i = 0; i < asMembers.Length - 1; i++)
            kTarget = get(kTarget, asMembers[i]);
        MemberInfo kMember = member(kTarget, asMembers.Last());
        if (kMember is FieldInfo kField)
            kField.SetValue(kTarget, convert(sValue, kField.FieldType));
        else
            ((PropertyInfo)kMember).SetValue(kTarget, convert(sValue, ((PropertyInfo)kMember).PropertyType));
        endFrame();
        // The value is read back after the frame, so it shows whatever the scripts made of it.
        return sMember + " = " + Convert.ToString(get(kTarget, asMembers.Last()), CultureInfo.InvariantCulture);
    }

    /// <summary>The frame of a click ends (a scene asked for loads), then the next one runs.</summary>
    static void endFrame()
    {
        Player.EndFrame();
        Player.Frame();
    }

    static string show()
    {
        StringBuilder kText = new StringBuilder();
        foreach ((string sPath, GameObject kObject) in Player.ActiveObjects())
            foreach (Text kLabel in kObject.GetComponents<Text>())
                if (kLabel.enabled && !string.IsNullOrEmpty(kLabel.text))
                    kText.AppendLine(sPath + ": " + kLabel.text.Replace("\n", " | "));
        // A label's line breaks become " | ", so each label takes one line of output.
        return kText.Length == 0 ? "(no text)" : kText.ToString().TrimEnd();
    }

    /// <summary>The component of an active object, from "Component.rest".</summary>
    static (Component, string) component(string sObject, string sMember)
    {
        // GameObject.Find only finds active objects.
        GameObject kObject = GameObject.Find(sObject) ?? throw new ArgumentException("no active object " + sObject);
        // Without a dot IndexOf gives -1 and Substring throws, which Main prints as an error.
        int nDot = sMember.IndexOf('.');
        string sType = sMember.Substring(0, nDot);
        // AspectRatioEnforcer's assembly is added to the loaded ones, and Distinct drops it if it
        // was already there; only the simple name counts, so of two component types with one name
        // the first found wins.
        Type kType = AppDomain.CurrentDomain.GetAssemblies().Append(typeof(AspectRatioEnforcer).Assembly).Distinct()
            .SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == sType && typeof(Component).IsAssignableFrom(t))
            ?? throw new ArgumentException("no component type " + sType);
        Component kComponent = kObject.GetComponent(kType) ?? throw new ArgumentException(sObject + " has no " + sType);
        return (kComponent, sMember.Substring(nDot + 1));
    }

    static MemberInfo member(object kTarget, string sName)
    {
        // Public fields come before public properties of the same name.
        return (MemberInfo)kTarget.GetType().GetField(sName) ?? kTarget.GetType().GetProperty(sName)
            ?? throw new ArgumentException(kTarget.GetType().Name + " has no member " + sName);
    }

    static object get(object kTarget, string sName)
    {
        MemberInfo kMember = member(kTarget, sName);
        return kMember is FieldInfo kField ? kField.GetValue(kTarget) : ((PropertyInfo)kMember).GetValue(kTarget);
    }

    static object convert(string sValue, Type kType)
    {
        // Enum values are matched by name ignoring case; everything else goes through invariant
        // culture, so "1.5" is 1.5 whatever the machine's locale.
        if (kType.IsEnum)
            return Enum.Parse(kType, sValue, true);
        return Convert.ChangeType(sValue, kType, CultureInfo.InvariantCulture);
    }

    static List<string> split(string sLine)
    {
        List<string> asWords = new List<string>();
        StringBuilder kWord = null;
        bool bQuoted = false;
        // A quote switches quoting and opens a word, so "" gives an empty word and an unclosed
        // quote takes the rest of the line as one word; set A B.c "x y" gives set, A, B.c and x y.
        foreach (char c in sLine.Trim())
        {
            if (c == '"')
            {
                bQuoted = !bQuoted;
                kWord = kWord ?? new StringBuilder();
            }
            else if (c == ' ' && !bQuoted)
            {
                if (kWord != null)
                    asWords.Add(kWord.ToString());
                kWord = null;
            }
            else
                (kWord = kWord ?? new StringBuilder()).Append(c);
        }
        if (kWord != null)
            asWords.Add(kWord.ToString());
        return asWords;
    }
}
