// The start: the host's part that the game's script loader plays. It creates the real script,
// raises its Tick once a frame (1/60 s) and takes typed commands, one a line, from standard input:
//   weapon NAME AMMO CLIP | aim on|off | camera X Y Z PITCH YAW | tick N | dial NAME | key KEY
// After each tick it prints what the last frame drew: sprites, rects, the menu, notifications.
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;

public class Program
{
    private readonly TextWriter output;
    private readonly Script script;
    private int frames;

    public Program(TextWriter output)
    {
        this.output = output;
        script = new _3DWeaponUI();
    }

    public static void Main()
    {
        Program host = new Program(Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null)
            host.Execute(line);
    }

    public void Execute(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0] + " " + words.Length)
        {
            case "weapon 4":
                GameState.Weapon = (WeaponHash)Function.Call<uint>(Hash.GET_HASH_KEY, words[1]);
                GameState.AmmoInClip = int.Parse(words[2]);
                GameState.ClipSize = int.Parse(words[3]);
                break;
            case "aim 2":
                GameState.FreeAiming = words[1] == "on";
                break;
            case "camera 6":
                GameState.CameraPosition = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                GameState.CameraRotation = new Vector3(Number(words[4]), 0f, Number(words[5]));
                break;
            case "tick 2":
                for (int i = int.Parse(words[1]); i > 0; i--)
                    RunFrame();
                PrintFrame();
                break;
            case "dial 2":
                if (!GameState.Dial(words[1]))
                    output.WriteLine("no active contact " + words[1]);
                break;
            case "key 2":
                GameState.PressedKey = (Keys)Enum.Parse(typeof(Keys), words[1]);
                break;
            default:
                output.WriteLine("unknown command: " + line);
                break;
        }
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    private void RunFrame()
    {
        frames++;
        GameState.GameTime = frames * 1000 / 60;
        GameState.LastFrameTime = 1f / 60f;
        GameState.Draws.Clear();
        GameState.Menu.Clear();
        GameState.Notifications.Clear();
        script.RaiseTick();
        GameState.PressedKey = Keys.None;
    }

    private void PrintFrame()
    {
        output.WriteLine("frame " + frames + " (" + GameState.GameTime + " ms): " + GameState.Draws.Count + " draws");
        foreach (DrawCall draw in GameState.Draws)
            output.WriteLine("  " + draw);
        foreach (string menuLine in GameState.Menu)
            output.WriteLine("  menu " + menuLine);
        foreach (string notification in GameState.Notifications)
            output.WriteLine("  notification " + notification);
    }
}
