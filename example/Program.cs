// The engine's part: loads the scene and runs one frame, then reads typed lines until input ends:
// "frame N" runs N frames; "Type.member[.member...] [value]" walks the members of the scene's first
// live Type, as buttons and animation events would call them, and prints what the last one gives.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Every frame, the first one and each one that a "frame N" line asks for, moves the engine clock
// on by 0.02.
const float deltaTime = 0.02f;
Scene.Build();
// One frame runs before any input, so every component's Start has set the game up before the first
// line is read.
Engine.RunFrame(deltaTime);
string line;
while ((line = Console.ReadLine()) != null) {
    // An exception ends only this line: its message is printed and reading goes on.
    try {
        Run(line.Trim());
    } catch (Exception e) {
        Console.WriteLine("error: " + e.Message);
    }
}

static void Run(string line) {
    // The first word is the path or "frame", and the rest, spaces included, is kept whole as the
    // value.
    string[] words = line.Split(' ', 2);
    string value = words.Length > 1 ? words[1] : null;
    if (words[0] == "frame") {
        // Without a number one frame runs, and "frame 0" runs none.
        for (int i = value == null ? 1 : int.Parse(value); i > 0; i--)
            Engine.RunFrame(deltaTime);
        return;
    }
    string[] path = words[0].Split('.');
    // Takes the first component type in core's assembly whose simple name matches, such as
    // AnimatorSQ, and then the first live instance of that type.
    Type type = typeof(core).Assembly.GetTypes().FirstOrDefault(t => t.Name == path[0] && typeof(Component).IsAssignableFrom(t));
    object target = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
    if (target == null)
        throw new Exception("no " + path[0] + " in the scene");
    for (int i = 1; i < path.Length; i++) {
        // Only the last member takes the value; the members before it are read to reach it.
        string set = i == path.Length - 1 ? value : null;
        int index;
        if (int.TryParse(path[i], out index)) {
            // A number segment indexes the list reached so far, so a 0 takes its first item.
            target = ((IList)target)[index];
            continue;
        }
        // Overloads are not told apart: the first member with that name is used.
        MemberInfo member = target.GetType().GetMember(path[i], BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy).FirstOrDefault();
        if (member is MethodInfo method) {
            object[] arguments = method.GetParameters().Select(p => Parse(set, p.ParameterType)).ToArray();
            target = method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            // A void method ends the walk with nothing printed, as does setting a field or
            // property below.
            if (method.ReturnType == typeof(void))
                return;
        } else if (member is FieldInfo field) {
            if (set != null) {
                field.SetValue(target, Parse(set, field.FieldType));
                return;
            }
            target = field.GetValue(target);
        } else if (member is PropertyInfo property) {
            if (set != null) {
                property.SetValue(target, Parse(set, property.PropertyType));
                return;
            }
            target = property.GetValue(target);
        } else {
            throw new Exception("no member " + path[i] + " in " + target.GetType().Name);
        }
    }
    // A list prints one item per line, while a string is printed whole even though it enumerates
    // chars.
    if (target is IEnumerable items && !(target is string))
        foreach (object item in items)
            Console.WriteLine(Format(item));
    else
        Console.WriteLine(Format(target));
}

static object Parse(string text, Type type) {
    // Enum names match ignoring case, and numbers use the invariant culture, so 0.5 parses the
    // same in any locale.
    return type.IsEnum ? Enum.Parse(type, text, true) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
}

static string Format(object value) {
    return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
}
