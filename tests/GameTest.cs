using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Each test starts as a new process would: no objects, no saved values, the example's scenes.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Splash.openNum = 0;
        typeof(MyMenu).GetField("isusername", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        Scenes.Register();
    }

    protected static MyMenu MenuScript => UnityEngine.Object.FindObjectOfType<MyMenu>();
    protected static MyGameManager LevelScript => UnityEngine.Object.FindObjectOfType<MyGameManager>();

    /// <summary>Loads a scene and runs the frame in which its scripts start.</summary>
    protected static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Step();
    }

    /// <summary>From the menu, picks the play time and plays the last car, as a player does.</summary>
    protected static RCC_CarControllerV3 Drive(float time)
    {
        if (MenuScript == null) Load(0);
        ToMenu("TimeClicked", time);
        ToMenu("PlayFunc");
        return GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>();
    }

    protected static void Send(string target, string method, object value = null)
    {
        GameObject.Find(target).SendMessage(method, value);
        Engine.Step();
    }

    protected static void ToMenu(string method, object value = null) => Send("Menu", method, value);
    protected static void ToLevel(string method, object value = null) => Send("GameManager", method, value);

    protected static void Click(string name)
    {
        var button = GameObject.Find(name).GetComponent<Button>();
        EventSystem.current.SetSelectedGameObject(button.gameObject);
        button.onClick.Invoke();
        Engine.Step();
    }

    protected static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);
    protected static bool On(string name) => Find(name).activeSelf;
    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
    protected static int Saved(string key) => PlayerPrefs.GetInt(key);

    /// <summary>What the game logs while it does something.</summary>
    protected static string Log(Action action)
    {
        var console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
