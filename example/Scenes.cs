// The menu (0) and level (1) scenes, built in code as Unity would load them. Every field a script reads gets a
// blank placeholder named after its field (no art), arrays get the lengths the code indexes, and the few
// inspector values the jobs need are set here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // Shown by the scripts when needed, so hidden as the scenes load.
    static readonly HashSet<string> Hidden = new HashSet<string>(("GarageScreen SuspensionScreen PaintScreen WheelScreen " +
        "ColorPanel SettingsWindow NotEnoughCash QuitWindow StoreWindow TimeScreen ModeScreen BehaviourScreen BuyButton " +
        "PriceTag SaveButton PaintButton WheelSaveButton VideoButton ContinueButton RedSignforDailyRewards Loading " +
        "SuccessRewarded usernameObj CheckInternet ThingstoturnOn Buycarpanel CarPackWindow BuyMoneyButton PopGameObject " +
        "PopBoxGameObject PausePanel CompletePanel Adnotava SaveQuit Load congrate RoPanel VideoGameObject").Split(' '));

    /// <summary>
    /// Lists start with a space so they can be appended to another list; Fill drops the empty
    /// entries.
    /// </summary>
    const string Languages = " translationtext=2 EnglishS=2 ChinaS=2 FranceS=2 GermanyS=2 SpainS=2 RussianS=2 JapanS=2";
    const string Packs = " CarPacks=6 PackPrices=6 localpricesPlaces=6";
    static readonly string[] Corners = { "FL", "FR", "RL", "RR" };

    public static void Register()
    {
        Engine.AddScene(0, Menu);
        Engine.AddScene(1, Level);
    }

    static void Menu()
    {
        var menu = new GameObject("Menu").AddComponent<MyMenu>();
        menu.Cars = new GameObject[16];
        menu.StockWheels = new GameObject[16];
        menu.otherWheels = new GameObject[16];
        // Car 2 can be bought from the starting 13000 cash, car 16 cannot.
        menu.CarPrices = Enumerable.Range(0, 16).Select(i => 5000 * i).ToArray();
        // Car n fills index n - 1 of the car arrays; with prices of 5000 × index, car 1 costs 0
        // and car 16 costs 75000.
        for (int n = 1; n <= 16; n++) Car(menu, n);
        // Fill only replaces null fields, so it runs after the car arrays and Car1Meshes to
        // Car16Meshes are set, and keeps them.
        Fill(menu, "CarsPower=16 CarsSpeed=16 CarsWeight=16 CarOpeningValues=16 CarRewardTimes=16 CarsBodyMaterial=16 " +
            "CarsWheelMaterial=16 BodyColors=17 WheelMeshes=14 SelectedWheelobject=15 Locks=8 BehaveLockGameObjects=4 " +
            "StarsButton=5 GraphicsSelected=3 ControlsSelected=3 GearBoxSelected=2 ThingstoturnOn=2 ThingstoTurnoff=2" + Packs + Languages);
        // Locks and BehaveLockGameObjects exist only once Fill has made them.
        foreach (var locked in menu.Locks.Concat(menu.BehaveLockGameObjects))
        {
            locked.AddComponent<Image>();
            Child(locked, locked.name + " video");
        }
        foreach (var star in menu.StarsButton) star.gameObject.AddComponent<Image>();
        Child(menu.BuyMoneyButton, "BuyMoneyButton price").AddComponent<Text>();
        // The wheel-type buttons, named by their number.
        for (int i = 0; i < menu.SelectedWheelobject.Length; i++)
        {
            // Fifteen buttons, "0" to "14", under the hidden WheelScreen, so a click finds them
            // only once that screen is shown.
            Child(menu.WheelScreen, i.ToString()).AddComponent<Button>().onClick.AddListener(menu.WheeltypeButtonClicked);
        }
        foreach (var i in Enumerable.Range(1, 4))
        {
            // MyMenu needs public Transform fields CamPos1 to CamPos4.
            var place = (Transform)typeof(MyMenu).GetField("CamPos" + i).GetValue(menu);
            place.position = new Vector3(0, i, -5 * i);
            // Unit length, as x² + y² = 0.0125·i²: for i = 4, x is 0.2, y is 0.4 and w is √0.8 ≈
            // 0.894.
            place.rotation = new Quaternion(0.05f * i, 0.1f * i, 0, (float)Math.Sqrt(1 - 0.0125 * i * i));
        }
        // No lengths are named, so each array field of CarPanel is empty.
        Fill(new GameObject("CarPanel").AddComponent<CarPanel>(), "");
    }

    static void Level()
    {
        var manager = new GameObject("GameManager").AddComponent<MyGameManager>();
        Fill(manager, Packs + Languages);
        manager.InnerCamera.gameObject.AddComponent<Camera>();
        manager.ResetAnim.gameObject.AddComponent<Image>();
        manager.ResetAnim.enabled = false;
        manager.PlaceofCar.position = new Vector3(10, 0, 20);
        manager.PlaceofCar.eulerAngles = new Vector3(0, 90, 0);
    }

    // A car of the garage: its controller and body, four wheel colliders with their smoke, a stock and an other
    // wheel set (the other set's meshes being the menu's CarNMeshes), the two headlights and the driver.
    static void Car(MyMenu menu, int n)
    {
        var car = new GameObject("Car" + n) { tag = "Player" };
        var controller = car.AddComponent<RCC_CarControllerV3>();
        car.AddComponent<Rigidbody>();
        var wheels = Corners.Select(corner =>
        {
            // Colliders follow the order of Corners, FL, FR, RL, RR, which the assignments below
            // rely on.
            var wheel = Child(car, $"Car{n} {corner} collider").AddComponent<RCC_WheelCollider>();
            wheel.wheelCollider = wheel.gameObject.AddComponent<WheelCollider>();
            wheel.allWheelParticles.Add(wheel.gameObject.AddComponent<ParticleSystem>());
            return wheel;
        }).ToArray();
        controller.FrontLeftWheelCollider = wheels[0];
        controller.FrontRightWheelCollider = wheels[1];
        controller.RearLeftWheelCollider = wheels[2];
        controller.RearRightWheelCollider = wheels[3];
        menu.Cars[n - 1] = car;
        menu.StockWheels[n - 1] = WheelSet(car, $"Car{n} stock wheels");
        menu.otherWheels[n - 1] = WheelSet(car, $"Car{n} other wheels");
        // GetComponentsInChildren skips inactive objects; the other set is still active here, so
        // all four MeshFilters are found.
        typeof(MyMenu).GetField($"Car{n}Meshes").SetValue(menu, menu.otherWheels[n - 1].GetComponentsInChildren<MeshFilter>());
        foreach (var tag in new[] { "h1", "h2", "Driver" }) Child(car, tag).tag = tag;
    }

    static GameObject WheelSet(GameObject car, string name)
    {
        var set = Child(car, name);
        foreach (var corner in Corners)
        {
            var wheel = Child(set, name + " " + corner);
            wheel.tag = corner;
            wheel.AddComponent<MeshFilter>();
        }
        return set;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    // Gives each public field left empty a placeholder, and each array the length named in lengths ("Name=n").
    static void Fill(MonoBehaviour script, string lengths)
    {
        // A malformed entry fails in int.Parse, and a name given twice throws in ToDictionary.
        var length = lengths.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('='))
            .ToDictionary(p => p[0], p => int.Parse(p[1]));
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var value = field.GetValue(script);
            var type = field.FieldType;
            if (type.IsArray && value == null)
            {
                // A field that is not named keeps n at 0 and gets an empty array.
                length.TryGetValue(field.Name, out int n);
                var array = Array.CreateInstance(type.GetElementType(), n);
                for (int i = 0; i < n; i++) array.SetValue(Blank(type.GetElementType(), field.Name, i), i);
                field.SetValue(script, array);
            }
            else if (value == null || value.Equals(default(Color)))
            {
                // A Color left at all zeros counts as empty as well; other value types keep their
                // value.
                field.SetValue(script, Blank(type, field.Name, -1));
            }
        }
    }

    static object Blank(Type type, string field, int index)
    {
        string name = index < 0 ? field : field + index;
        if (type == typeof(string)) return name;
        if (type == typeof(int)) return 0;
        // Differs per index: a single field gets (0, 0.5, 1), element 0 gets (0.05, 0.5, 0.95) and
        // element 16 gets (0.85, 0.5, 0.15).
        if (type == typeof(Color)) return new Color((index + 1) / 20f, 0.5f, 1 - (index + 1) / 20f);
        if (type == typeof(Transform)) return new GameObject(name).transform;
        if (typeof(Component).IsAssignableFrom(type)) return new GameObject(name).AddComponent(type);
        if (type == typeof(GameObject))
        {
            var blank = new GameObject(name);
            // Looked up by field name, so every element of a hidden GameObject array field starts
            // hidden too.
            blank.SetActive(!Hidden.Contains(field));
            return blank;
        }
        // Any other type must derive from UnityEngine.Object and have a parameterless constructor.
        var asset = (UnityEngine.Object)Activator.CreateInstance(type);
        asset.name = name;
        return asset;
    }
}
