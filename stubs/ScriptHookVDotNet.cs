// Stand-in for ScriptHookVDotNet v3 (namespaces GTA, GTA.Math, GTA.Native, GTA.UI) and for the
// game it runs in, GTA V. It is not the real library: it holds only what the script and the
// example call. The game is the static GameState, which the host (the example) and the tests set;
// the natives answer from it and the renderer records each draw of the frame in it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GTA.Math;
using GTA.Native;
using iFruitAddon2;

namespace GTA
{
    public abstract class Script
    {
        public event EventHandler Tick;

        public int Interval { get; set; }

        /// <summary>
        /// The host's part: the game's script loader calls this once a frame.
        /// </summary>
        public void RaiseTick()
        {
            Tick?.Invoke(this, EventArgs.Empty);
        }
    }

    public enum WeaponHash : uint
    {
    }

    public class Entity
    {
    }

    public class Ped : Entity
    {
        public WeaponCollection Weapons { get { return new WeaponCollection(); } }
    }

    public class WeaponCollection
    {
        public Weapon Current { get { return new Weapon(); } }
    }

    public class Weapon
    {
        public WeaponHash Hash { get { return GameState.Weapon; } }
        public int AmmoInClip { get { return GameState.AmmoInClip; } }
    }

    public class Player
    {
        public Ped Character { get { return new Ped(); } }
        public int Handle { get { return 0; } }
    }

    public static class Game
    {
        public static Player Player { get { return new Player(); } }
        public static int GameTime { get { return GameState.GameTime; } }
        public static float LastFrameTime { get { return GameState.LastFrameTime; } }
    }

    /// <summary>
    /// One DRAW_SPRITE (Texture set) or DRAW_RECT (Texture null), with the draw origin it was made under.
    /// </summary>
    public class DrawCall
    {
        public string Dictionary, Texture;
        public float X, Y, Width, Height;
        public int R, G, B, A;
        public Vector3? Origin;

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "{0} at {1:F4} {2:F4} size {3:F4} {4:F4} colour {5},{6},{7},{8} origin {9}",
                Texture == null ? "rect" : "sprite " + Dictionary + "/" + Texture, X, Y, Width, Height,
                R, G, B, A, Origin.HasValue ? Origin.Value.ToString() : "none");
        }
    }

    /// <summary>
    /// The stand-in game's state. Reset puts it back as a new game has it.
    /// </summary>
    public static class GameState
    {
        public static int GameTime;
        public static float LastFrameTime;
        public static WeaponHash Weapon;
        public static int AmmoInClip;
        public static int ClipSize;
        public static bool FreeAiming;
        public static Vector3 CameraPosition;
        /// <summary>Degrees: X is the pitch, Z the yaw (heading).</summary>
        public static Vector3 CameraRotation;
        /// <summary>Each requested texture dictionary with the game time of its request.</summary>
        public static Dictionary<string, int> TextureDictionaries;
        public static Vector3? DrawOrigin;
        public static List<DrawCall> Draws;
        public static List<string> Menu;
        public static List<string> Notifications;
        public static Keys PressedKey;
        public static CustomiFruit Phone;
        public static bool PhoneOut;
        public static iFruitContact DialledContact;
        public static int DialTime;

        static GameState()
        {
            Reset();
        }

        public static void Reset()
        {
            GameTime = 0;
            LastFrameTime = 0f;
            Weapon = 0;
            AmmoInClip = ClipSize = 0;
            FreeAiming = false;
            CameraPosition = CameraRotation = Vector3.Zero;
            TextureDictionaries = new Dictionary<string, int>();
            DrawOrigin = null;
            Draws = new List<DrawCall>();
            Menu = new List<string>();
            Notifications = new List<string>();
            PressedKey = Keys.None;
            Phone = null;
            PhoneOut = false;
            DialledContact = null;
        }

        /// <summary>
        /// The player takes the phone out and calls the named contact; false when the phone has no
        /// active contact of that name.
        /// </summary>
        public static bool Dial(string name)
        {
            iFruitContact contact = Phone == null ? null : Phone.Contacts.Find(c => c.Name == name && c.Active);
            if (contact == null) return false;
            PhoneOut = true;
            DialledContact = contact;
            DialTime = GameTime;
            return true;
        }
    }
}

namespace GTA.Math
{
    public struct Vector3
    {
        public float X, Y, Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3 Zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 WorldUp { get { return new Vector3(0f, 0f, 1f); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.X * f, a.Y * f, a.Z * f); }
        public static bool operator ==(Vector3 a, Vector3 b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
        public override int GetHashCode() { return X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode(); }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", X, Y, Z);
        }
    }
}

namespace GTA.Native
{
    public enum Hash : ulong
    {
        GET_HASH_KEY = 0xD24D37CC275948CC,
        GET_MAX_AMMO_IN_CLIP = 0xA38DCFFCEA8962FA,
        GET_GAMEPLAY_CAM_ROT = 0x837765A25378F0BB,
        GET_GAMEPLAY_CAM_COORD = 0x14D6F5678D8F1B37,
        IS_PLAYER_FREE_AIMING = 0x2E397FD2ECD37C87,
        GET_SCREEN_COORD_FROM_WORLD_COORD = 0x34E82F05DF2974F5,
        SET_DRAW_ORIGIN = 0xAA0008F3BBB8F416,
        CLEAR_DRAW_ORIGIN = 0xFF0B610F6BE0D7AF,
        REQUEST_STREAMED_TEXTURE_DICT = 0xDFA2EF8E04127DD5,
        HAS_STREAMED_TEXTURE_DICT_LOADED = 0x0145F696AAAAD2E4,
        DRAW_SPRITE = 0xE7FFAE5EBF23D890,
        DRAW_RECT = 0x3A618A217E5154F0,
        DESTROY_MOBILE_PHONE = 0x3BC861DF703E5097,
    }

    public class OutputArgument
    {
    }

    /// <summary>
    /// Each native that the script calls, by hash, answered from the stand-in game's state.
    /// </summary>
    public static class Function
    {
        // The stand-in camera's vertical field of view and the screen's aspect ratio.
        private const double FieldOfView = 50.0, AspectRatio = 16.0 / 9.0;

        public static void Call(Hash hash, params object[] arguments)
        {
            Native(hash, arguments);
        }

        public static T Call<T>(Hash hash, params object[] arguments)
        {
            return (T)Native(hash, arguments);
        }

        private static object Native(Hash hash, object[] a)
        {
            switch (hash)
            {
                case Hash.GET_HASH_KEY:
                    return HashKey((string)a[0]);
                case Hash.GET_MAX_AMMO_IN_CLIP:
                    return Convert.ToUInt32(a[1]) == (uint)GameState.Weapon ? GameState.ClipSize : 0;
                case Hash.GET_GAMEPLAY_CAM_ROT:
                    return GameState.CameraRotation;
                case Hash.GET_GAMEPLAY_CAM_COORD:
                    return GameState.CameraPosition;
                case Hash.IS_PLAYER_FREE_AIMING:
                    return GameState.FreeAiming;
                case Hash.GET_SCREEN_COORD_FROM_WORLD_COORD:
                    return OnScreen(new Vector3(F(a[0]), F(a[1]), F(a[2])));
                case Hash.SET_DRAW_ORIGIN:
                    GameState.DrawOrigin = new Vector3(F(a[0]), F(a[1]), F(a[2]));
                    return null;
                case Hash.CLEAR_DRAW_ORIGIN:
                    GameState.DrawOrigin = null;
                    return null;
                case Hash.REQUEST_STREAMED_TEXTURE_DICT:
                    if (!GameState.TextureDictionaries.ContainsKey((string)a[0]))
                        GameState.TextureDictionaries[(string)a[0]] = GameState.GameTime;
                    return null;
                case Hash.HAS_STREAMED_TEXTURE_DICT_LOADED: // from the frame after the request
                    int requested;
                    return GameState.TextureDictionaries.TryGetValue((string)a[0], out requested) && GameState.GameTime > requested;
                case Hash.DRAW_SPRITE:
                    GameState.Draws.Add(new DrawCall { Dictionary = (string)a[0], Texture = (string)a[1],
                        X = F(a[2]), Y = F(a[3]), Width = F(a[4]), Height = F(a[5]),
                        R = I(a[7]), G = I(a[8]), B = I(a[9]), A = I(a[10]), Origin = GameState.DrawOrigin });
                    return null;
                case Hash.DRAW_RECT:
                    GameState.Draws.Add(new DrawCall { X = F(a[0]), Y = F(a[1]), Width = F(a[2]), Height = F(a[3]),
                        R = I(a[4]), G = I(a[5]), B = I(a[6]), A = I(a[7]), Origin = GameState.DrawOrigin });
                    return null;
                case Hash.DESTROY_MOBILE_PHONE:
                    GameState.PhoneOut = false;
                    return null;
                default:
                    throw new ArgumentException("Unknown native 0x" + ((ulong)hash).ToString("X16"));
            }
        }

        private static float F(object value) { return Convert.ToSingle(value); }
        private static int I(object value) { return Convert.ToInt32(value); }

        /// <summary>
        /// The game's one-at-a-time hash of the lower-cased name.
        /// </summary>
        private static uint HashKey(string name)
        {
            uint h = 0;
            foreach (char c in name.ToLowerInvariant())
            {
                h += c;
                h += h << 10;
                h ^= h >> 6;
            }
            h += h << 3;
            h ^= h >> 11;
            h += h << 15;
            return h;
        }

        /// <summary>
        /// Projects a world point through the gameplay camera onto the screen (0 to 1 on each axis);
        /// false when the point is behind the camera or off screen. The script reads no coordinates.
        /// </summary>
        private static bool OnScreen(Vector3 point)
        {
            double pitch = GameState.CameraRotation.X * System.Math.PI / 180.0;
            double yaw = GameState.CameraRotation.Z * System.Math.PI / 180.0;
            double sinPitch = System.Math.Sin(pitch), cosPitch = System.Math.Cos(pitch);
            double sinYaw = System.Math.Sin(yaw), cosYaw = System.Math.Cos(yaw);
            Vector3 d = point - GameState.CameraPosition;
            // The camera's forward, right and up axes, each applied to the offset from the camera.
            double depth = (-d.X * sinYaw + d.Y * cosYaw) * cosPitch + d.Z * sinPitch;
            if (depth <= 0) return false;
            double side = d.X * cosYaw + d.Y * sinYaw;
            double up = (d.X * sinYaw - d.Y * cosYaw) * sinPitch + d.Z * cosPitch;
            double halfHeight = System.Math.Tan(FieldOfView * System.Math.PI / 360.0);
            double x = 0.5 + side / depth / (2 * halfHeight * AspectRatio);
            double y = 0.5 - up / depth / (2 * halfHeight);
            return x >= 0 && x <= 1 && y >= 0 && y <= 1;
        }
    }
}

namespace GTA.UI
{
    public static class Notification
    {
        public static void Show(string message, bool blinking = false)
        {
            GameState.Notifications.Add(message);
        }
    }
}
