// The engine's part, done through the stand-in: builds the level a script names, runs frames and
// feeds keys and clicks, as commands read from standard input.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program {

    public static void Main(string[] args) {
        // Screen size is taken only when width and height both follow the level name, as in
        // "Classic 1024 768"; a lone second argument is ignored and the 800 by 600 default stays.
        if (args.Length > 2) {
            Screen.width = int.Parse(args[1]);
            Screen.height = int.Parse(args[2]);
        }
        // Builder must be set before the first Load, which calls it to make the level's objects;
        // Frame also calls Load when a level is asked for during a frame.
        Engine.Builder = Build;
        Engine.Load(args.Length > 0 ? args[0] : "Mainmenu");
        string line;
        // Reading stops at end of input or once a frame has called Application.Quit, which sets
        // QuitAsked.
        while (!Engine.QuitAsked && (line = Console.ReadLine()) != null) {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (w.FirstOrDefault()) {
                // A blank line splits into no words, so FirstOrDefault gives null and it steps one
                // plain frame, the same as "frame".
                case null: case "frame": Step(KeyCode.None); break;
                // The key name must match a KeyCode member, as in "key Escape"; any other name
                // makes Enum.Parse throw.
                case "key": Step(Enum.Parse<KeyCode>(w[1])); break;
                // Coordinates are parsed with the invariant culture, so "12.5" reads the same
                // under every locale; Frame compares them against the rectangles of the buttons
                // drawn that frame.
                case "click": Step(KeyCode.None, float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture)); break;
                case "set": case "get":
                    // The argument is Type.field, as in "get GameManager.Score": the type is
                    // looked up in the game's assembly, and the first live component of that type
                    // is read or written.
                    string[] path = w[1].Split('.');
                    Type type = typeof(GameUI).Assembly.GetType(path[0]);
                    Object target = Object.FindObjectOfType(type);
                    var field = type.GetField(path[1]);
                    if (w[0] == "set") {
                        // The text is converted to the field's type; the value is then read back
                        // and printed below, so "set" echoes what was stored.
                        field.SetValue(target, Convert.ChangeType(w[2], field.FieldType, CultureInfo.InvariantCulture));
                    }
                    object value = field.GetValue(target);
                    // Collections such as WeaponController.WeaponLists print as their elements'
                    // names, with null for empty slots; other values print in invariant form.
                    Console.WriteLine(w[1] + " = " + (value is IEnumerable items ? string.Join(", ", items.Cast<Object>().Select(o => o ? o.name : "null")) : Convert.ToString(value, CultureInfo.InvariantCulture)));
                    break;
                default: Console.WriteLine("unknown command: " + line); break;
            }
        }
        if (Engine.QuitAsked) {
            Console.WriteLine("quit");
        }
    }

    private static void Step(KeyCode key, float x = float.NaN, float y = float.NaN) {
        // The level is read before the frame, because a level asked for during the frame loads at
        // its end, and reading it afterwards would name the next level in the header.
        string level = Engine.Level;
        var lines = Engine.Frame(key, x, y);
        Console.WriteLine(FormattableString.Invariant($"== {level}, timeScale {Time.timeScale}"));
        lines.ForEach(Console.WriteLine);
    }

    /// <summary>
    /// Makes the named level's objects, with blank textures for the art.
    /// </summary>
    public static void Build(string level) {
        // An unknown name builds nothing, leaving an empty level whose frames print only their
        // header.
        switch (level) {
            case "Splash":
                new GameObject("Splash").AddComponent<ShowSplash>().imageToDisplay = Art("imageToDisplay", 320, 240);
                break;
            case "Mainmenu":
                new GameObject("Mainmenu").AddComponent<Mainmeu>().Logo = Art("Logo", 256, 128);
                break;
            case "Classic":
                new GameObject("GameManager").AddComponent<GameManager>();
                new GameObject("FlightView").AddComponent<FlightView>();
                new GameObject("TouchController").AddComponent<TouchController>();
                GameObject player = new GameObject("Player");
                player.AddComponent<PlayerManager>();
                player.AddComponent<DamageManager>();
                WeaponLauncher cannon = new GameObject("Cannon").AddComponent<WeaponLauncher>();
                WeaponLauncher laser = new GameObject("Laser").AddComponent<WeaponLauncher>();
                cannon.Ammo = 30;
                laser.InfinityAmmo = true;
                // The array order sets the indexes that CurrentWeapon picks: 0 is the cannon with
                // 30 rounds, and 1 is the laser with infinite ammo.
                player.AddComponent<WeaponController>().WeaponLists = new[] { cannon, laser };
                // Indicator is not added here directly, so this relies on a component added above
                // requiring it. The null middle entry is an empty camera slot.
                player.GetComponent<Indicator>().CockpitCamera = new[] {
                    new GameObject("FrontCamera").AddComponent<Camera>(), null, new GameObject("RearCamera").AddComponent<Camera>() };
                GameUI ui = new GameObject("GameUI").AddComponent<GameUI>();
                ui.Logo = Art("Logo", 256, 128);
                ui.large_counter = Art("large_counter", 150, 90);
                ui.health = Art("health", 75, 75);
                ui.health_red = Art("health_red", 75, 75);
                break;
        }
    }

    /// <summary>
    /// Blank textures carry only a name and a size. The name labels the DrawTexture lines, and the
    /// size drives layout, so the 320 by 240 splash centres at 240, 180 on an 800 by 600 screen.
    /// </summary>
    private static Texture2D Art(string name, int width, int height) => new Texture2D(width, height) { name = name };
}
