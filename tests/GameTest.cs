using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh process would: every static of the game and the stand-ins back to its
/// initial value, and an empty PlayerPrefs file unless the test keeps it (a restart).
/// </summary>
public abstract class GameTest
{
    protected static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        File.Delete(PrefsFile);
        Restart();
    }

    /// <summary>What a new process has: the statics reset, the saved file kept.</summary>
    protected static void Restart()
    {
        foreach (Type t in typeof(Global).Assembly.GetTypes().Where(t => !t.Name.StartsWith("<") && !t.ContainsGenericParameters && !t.IsEnum))
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            if (t.TypeInitializer != null) Initializer(t)();
        }
        PlayerPrefs.path = PrefsFile;
    }

    /// <summary>Runs a type's static initializer again (reflection's Invoke runs it only once).</summary>
    static Action Initializer(Type t)
    {
        var method = new DynamicMethod("reinit", null, Type.EmptyTypes, t, true);
        ILGenerator il = method.GetILGenerator();
        il.Emit(OpCodes.Call, t.TypeInitializer);
        il.Emit(OpCodes.Ret);
        return (Action)method.CreateDelegate(typeof(Action));
    }

    /// <summary>The game's start as the host runs it: PreLoad, then grab.</summary>
    protected static GameEngine Boot()
    {
        Scenes.Boot();
        return GameObject.Find("GameEngine").GetComponent<GameEngine>();
    }

    /// <summary>Booted, the notice's button lock passed and the notice closed.</summary>
    protected static GameEngine MainMenu()
    {
        GameEngine engine = Boot();
        Scenes.Wait(0.6f);
        Scenes.Click("Button_NotiClose");
        return engine;
    }

    protected static void SceneReload()
    {
        Engine.LoadScene("grab");
        Engine.Frame(Scenes.FrameTime);
    }

    protected static bool Active(string name) => GameObject.Find(name) != null;

    protected static string Label(string name) => GameObject.Find(name).GetComponent<UILabel>().text;
}
