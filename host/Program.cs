/*
 * Drives the scene from standard input instead of the engine's loop. Main builds the scene once,
 * then echoes and runs each line through Run. Run advances time, prints an object, sets a public
 * field or calls a public method, which it finds by reflection on the named object's components.
 * Typed words become values through Convert, and results are shown through Print and Format. An
 * exception from any line is printed, and reading goes on with the next line.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. Builds the scene, then runs one command a line from standard
/// input, as the engine would deliver clicks, hits and inspector edits:
/// `wait SECONDS`, `NAME.Method args`, `NAME.field=VALUE` and `NAME`.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // The scene must exist first, since every command but wait looks objects up by name.
        Scene.Build();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped without an echo.
            if (line == "" || line.StartsWith("#")) continue;

            Console.WriteLine("> " + line);
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                // An exception thrown inside an invoked method arrives wrapped in
                // TargetInvocationException, so the inner exception's message is the one shown.
                Console.WriteLine("Error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
        }
    }

    static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words[0] == "wait")
        {
            // The seconds are parsed with the invariant culture, so 0.5 reads the same on any
            // machine.
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            return;
        }

        // Anything from = on is cut off first, so Drone.diamondUpgrade=3 gives the parts Drone and
        // diamondUpgrade, and a bare Drone gives one part.
        string[] nameAndMember = words[0].Split('=')[0].Split('.');
        GameObject go = GameObject.Find(nameAndMember[0]);
        if (go == null) throw new Exception("no object named " + nameAndMember[0]);
        if (nameAndMember.Length == 1)
        {
            Print(go);
            return;
        }

        string member = nameAndMember[1];
        string[] args = words.Skip(1).ToArray();
        // Components are tried in the order GetComponents returns them, and the first one with a
        // fitting member wins.
        foreach (Component component in go.GetComponents<Component>())
        {
            if (line.Contains('='))
            {
                FieldInfo field = component.GetType().GetField(member);
                if (field == null) continue;
                // Only public fields are found, and components without the field are passed over.
                // The value is all text after the first = and is trimmed, so Drone.diamondUpgrade
                // = 3 also sets 3.
                field.SetValue(component, Convert(line.Substring(line.IndexOf('=') + 1).Trim(), field.FieldType));
                return;
            }

            foreach (MethodInfo method in component.GetType().GetMethods())
            {
                ParameterInfo[] parameters = method.GetParameters();
                // A method fits when its name matches and the word count lies between its number
                // of required parameters and its full number of parameters, so the first overload
                // that fits is called.
                if (method.Name != member || args.Length > parameters.Length || parameters.Count(p => !p.IsOptional) > args.Length) continue;

                // Missing trailing arguments take their declared defaults. For example,
                // Drone.ExtraLifeActive true converts true to a bool and calls
                // ExtraLifeActive(true).
                object result = method.Invoke(component, parameters.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray());
                // A returned GameObject is printed in full and any other non-void result goes
                // through Format, while a void call prints nothing.
                if (result is GameObject resultGO) Print(resultGO);
                else if (method.ReturnType != typeof(void)) Console.WriteLine(Format(result));
                return;
            }
        }
        throw new Exception(nameAndMember[0] + " has no " + member);
    }

    /// <summary>
    /// Converts a typed word to a parameter or field type: a number, a bool, an enum name, or a
    /// Vector3 as x,y,z.
    /// </summary>
    static object Convert(string text, Type type)
    {
        if (type.IsEnum) return Enum.Parse(type, text);
        if (type == typeof(Vector3))
        {
            // The text 1,2.5,3 gives (1, 2.5, 3). Fewer than three numbers throw, and Main prints
            // the error.
            float[] xyz = text.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(xyz[0], xyz[1], xyz[2]);
        }
        // Other types, such as int, float, bool or string, go through ChangeType with the
        // invariant culture.
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The object's active state and position, then the public fields of each component.
    /// </summary>
    static void Print(GameObject go)
    {
        Console.WriteLine(go.name + ": active=" + go.activeSelf + " position=" + go.transform.position);
        foreach (Component component in go.GetComponents<Component>())
        {
            FieldInfo[] fields = component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
            Console.WriteLine("  " + component.GetType().Name + ": " + string.Join(", ", fields.Select(f => f.Name + "=" + Format(f.GetValue(component)))));
        }
    }

    static string Format(object value)
    {
        if (value == null) return "null";
        // Text is tested before Component because a Text is itself a component and would otherwise
        // show only its object's name.
        if (value is Text text) return "\"" + text.text + "\"";
        if (value is Component component) return component.gameObject.name;
        if (value is UnityEngine.Object obj) return obj.name;
        // Strings are tested before IEnumerable so they don't print as lists of characters. Value
        // types such as Vector3, enums and bools use ToString.
        if (value is string || value is ValueType) return value.ToString();
        if (value is IEnumerable list) return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
        // Any other object shows its public fields, each formatted the same way, so a DroneData
        // prints as {droneType=DRONE_1, droneNameUI=Drone 1, price=0, unlockedByDefault=True,
        // unlocked=False}.
        return "{" + string.Join(", ", value.GetType().GetFields().Select(f => f.Name + "=" + Format(f.GetValue(value)))) + "}";
    }
}
