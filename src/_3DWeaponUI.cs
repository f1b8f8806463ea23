/*
 * Draws a world-anchored ammo readout for the player's current weapon: digit sprites for the
 * rounds in the clip above a 12-segment magazine bar, placed at a smoothed point ahead of and to
 * the right of the gameplay camera. OnTick runs every frame. It throttles weapon and ammo polling,
 * eases the position, ammo count and opacity, and calls DrawAmmoBar inside a native draw origin.
 * All appearance settings live in one RuntimeConfig: LoadConfig fills it from an ini file, the
 * NativeUI menu edits it through OnMenuChange, and SaveConfig writes it back after every change.
 * The menu opens when a contact added to an iFruit phone is called; the phone is hidden while the
 * menu is up and restored once it closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using iFruitAddon2;
using NativeUI;

public class _3DWeaponUI : Script
{
    private const string ScriptName = "3DWeaponUI";

    /// <summary>
    /// Holds every tunable value in one place. The hex strings are turned into Color fields only by
    /// UpdateColors, so changing a hex string alone does not change what is drawn.
    /// </summary>
    private class RuntimeConfig
    {
        public string MagazineColorHex = "00F0FF";   // digits color
        public string BulletColorHex = "00F0FF";     // filled segments color
        public int weaponCheckInterval = 300;        // weapon check interval (ms)
        public int ammoUpdateInterval = 50;          // ammo update interval (ms)
        public bool onlyWhenAiming = true;           // show only while free aiming

        // Geometry (tunable via menu)
        public float width = 1.0f;                   // digit glyph scale
        /// <summary>
        /// Split evenly across 12 segments in DrawAmmoBar: 0.195 / 12 = 0.01625 screen units per
        /// segment.
        /// </summary>
        public float magCenteredWidth = 0.195f;      // total width of the magazine bar
        public float magHeight = 0.028f;
        public float roundGap = 0.002f;
        public float roundSep = 0.05f;
        /// <summary>
        /// Added to the digits' X position, not their Y, even though the menu labels it as a
        /// vertical offset.
        /// </summary>
        public float digitsOffsetX = -0.08f;
    }

    /// <summary>
    /// Shared by the menu handlers, the config reader and writer, and the per-frame drawing; it is
    /// never replaced, only mutated.
    /// </summary>
    private readonly RuntimeConfig runtimeConfig = new RuntimeConfig();
    private UIMenu magCounterMenu;
    private UIMenuListItem magColorSelectItem;
    private UIMenuListItem roundsColorSelectItem;
    private UIMenuListItem widthSelectItem;
    private UIMenuListItem magwidthSelectItem;
    private UIMenuListItem magheightSelectItem;
    private UIMenuListItem roundGapSelectItem;   // interval between each magazine tick
    private UIMenuListItem roundsepSelectItem;
    private UIMenuListItem digitsOffsetSelectItem;
    private string[] widthNames;
    private float[] widthValues;
    private string[] magwidthNames;
    private float[] magwidthValues;
    private string[] magheightNames;
    private float[] magheightValues;
    private string[] roundGapNames;
    private float[] roundGapValues;
    private string[] roundsepNames;
    private float[] roundsepValues;
    private string[] digitsOffsetNames;
    private float[] digitsOffsetValues;
    private Color magazineColor = Color.FromArgb(0, 240, 255);
    private Color roundsColor = Color.FromArgb(0, 240, 255);
    private readonly Color lowAmmoColor = Color.FromArgb(255, 0, 0);

    /// <summary>
    /// Index-aligned with colorDisplayOptions (20 entries each): the menu shows a name and
    /// OnMenuChange stores the hex at the same index. The default hex is the last entry, labelled
    /// "Default".
    /// </summary>
    private readonly string[] colorHexOptions = new string[]
    {
        "FF0080", "BF00FF", "8000FF", "4000FF", "0000FF", "0040FF", "0080FF", "00BFFF", "00FFFF",
        "FF0000", "FF4000", "FF8000", "FFBF00", "FFFF00", "BFFF00", "80FF00", "40FF00", "00FF00",
        "FFFFFF", "00F0FF"
    };
    private readonly string[] colorDisplayOptions = new string[]
    {
        "DarkMagenta", "AccentMagenta", "Purple", "Violet", "Blue", "Azure", "SkyBlue", "DeepSkyBlue",
        "Cyan", "PrimaryRed", "Vermillion", "HighlightRed", "SecondaryRed", "PrimaryYellow", "Lime",
        "AccentGreen", "SecondaryGreen", "PrimaryGreen", "Badger", "Default"
    };

    /// <summary>
    /// Static, so the phone and its contact are shared by all instances of the script; Initialize
    /// creates them once.
    /// </summary>
    private static CustomiFruit fruit;
    private static iFruitContact contact;

    private bool phoneInitialized;
    private bool phoneSetupPending = true;
    /// <summary>
    /// Set when DisableCellphone hides the phone, so OnTick can restore it on the first frame the
    /// menu is no longer visible.
    /// </summary>
    private bool phoneHidden;

    /// <summary>
    /// Zero means "not yet placed": the first computed target is copied in directly instead of
    /// eased toward from the world origin.
    /// </summary>
    private Vector3 reticlePos = Vector3.Zero;
    private Vector3 reticleTargetPos = Vector3.Zero;
    private readonly string configPath = "Scripts\\_3DWeaponUI.ini";

    private int hudAmmoInClip;
    private int hudClipSize;
    private int lastWeaponCheckTime;
    private int lastAmmoUpdateTime;
    private WeaponHash activeWeaponHash;
    private bool weaponDetected;
    private float smoothedAmmo;
    private float ammoAlpha;
    private float ammoAlphaTarget;

    /// <summary>
    /// A tick Interval of 0 makes OnTick run every frame, which the per-frame smoothing and drawing
    /// rely on. The order matters: BuildTunableOptions must fill the name arrays before the list
    /// items wrap them, and LoadConfig runs last because it sets those items' indices.
    /// </summary>
    public _3DWeaponUI()
    {
        this.Tick += OnTick;
        this.Interval = 0;

        // Starts streaming the sprite dictionary early; DrawAmmoBar skips drawing and re-requests
        // it until it has loaded.
        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, ScriptName, false);

        magCounterMenu = new UIMenu(ScriptName, "~b~Menu");
        NativeUI.Sprite banner = new NativeUI.Sprite(
            "mpleaderboard",
            "mpleaderboard",
            new Point(0, 0),
            new Size(431, 107)
        );
        magCounterMenu.SetBannerType(banner);

        magColorSelectItem = new UIMenuListItem(
            "~n~~w~Magazine color",
            new List<object>(colorDisplayOptions),
            0
        );
        roundsColorSelectItem = new UIMenuListItem(
            "~n~~w~Rounds color",
            new List<object>(colorDisplayOptions),
            0
        );
        magCounterMenu.AddItem(magColorSelectItem);
        magCounterMenu.AddItem(roundsColorSelectItem);

        BuildTunableOptions();

        widthSelectItem = new UIMenuListItem(
            "~n~~w~Anchor width mult",
            new List<object>(widthNames),
            0
        );
        magwidthSelectItem = new UIMenuListItem(
            "~n~~w~Magazine width mult",
            new List<object>(magwidthNames),
            0
        );
        magheightSelectItem = new UIMenuListItem(
            "~n~~w~Magazine height",
            new List<object>(magheightNames),
            0
        );
        roundGapSelectItem = new UIMenuListItem(
            "~n~~w~Interval between each magazine tick",
            new List<object>(roundGapNames),
            0
        );
        roundsepSelectItem = new UIMenuListItem(
            "~n~~w~Distance between tick",
            new List<object>(roundsepNames),
            0
        );
        digitsOffsetSelectItem = new UIMenuListItem(
            "~n~~w~Vertical offset",
            new List<object>(digitsOffsetNames),
            0
        );

        magCounterMenu.AddItem(widthSelectItem);
        magCounterMenu.AddItem(magwidthSelectItem);
        magCounterMenu.AddItem(magheightSelectItem);
        magCounterMenu.AddItem(roundGapSelectItem);
        magCounterMenu.AddItem(roundsepSelectItem);
        magCounterMenu.AddItem(digitsOffsetSelectItem);

        // The one handler covers every list item; OnMenuChange tells them apart by reference.
        magCounterMenu.OnListChange += OnMenuChange;
        LoadConfig();
    }

    /// <summary>
    /// Builds parallel name/value arrays for each tunable list. Values are computed as i times a
    /// step rather than accumulated, so there is no rounding drift. The two lists are cleared and
    /// reused, and ToArray copies them each time. Ranges: width 0.5–2.0 (16 items), magazine width
    /// 0.100–0.300 (41), height 0.010–0.050 (21), gap 0–0.010 (21), separation 0.020–0.120 (21),
    /// offset -0.200–0.200 (81).
    /// </summary>
    private void BuildTunableOptions()
    {
        List<string> names = new List<string>();
        List<float> values = new List<float>();

        // Anchor width mult - 0.5 to 2.0
        for (int i = 5; i <= 20; i++)
        {
            float v = i * 0.1f;
            names.Add(v.ToString("F1") + "x");
            values.Add(v);
        }
        widthNames = names.ToArray();
        widthValues = values.ToArray();

        // Magazine width mult
        names.Clear(); values.Clear();
        for (int i = 20; i <= 60; i++)
        {
            float v = i * 0.005f;
            names.Add(v.ToString("F3"));
            values.Add(v);
        }
        magwidthNames = names.ToArray();
        magwidthValues = values.ToArray();

        // Magazine height
        names.Clear(); values.Clear();
        for (int i = 5; i <= 25; i++)
        {
            float v = i * 0.002f;
            names.Add(v.ToString("F3"));
            values.Add(v);
        }
        magheightNames = names.ToArray();
        magheightValues = values.ToArray();

        // Interval between each magazine tick
        names.Clear(); values.Clear();
        for (int i = 0; i <= 20; i++)
        {
            float v = i * 0.0005f;
            names.Add(v.ToString("F4"));
            values.Add(v);
        }
        roundGapNames = names.ToArray();
        roundGapValues = values.ToArray();

        // Distance between tick
        names.Clear(); values.Clear();
        for (int i = 4; i <= 24; i++)
        {
            float v = i * 0.005f;
            names.Add(v.ToString("F3"));
            values.Add(v);
        }
        roundsepNames = names.ToArray();
        roundsepValues = values.ToArray();

        // Vertical offset
        names.Clear(); values.Clear();
        for (int i = -40; i <= 40; i++)
        {
            float v = i * 0.005f;
            names.Add(v.ToString("F3"));
            values.Add(v);
        }
        digitsOffsetNames = names.ToArray();
        digitsOffsetValues = values.ToArray();
    }

    /// <summary>
    /// Moves each menu item to the entry that matches the current config. A hex not in the option
    /// list falls back to index 0. Numeric values snap to the nearest entry: the default roundSep
    /// of 0.05 gives i = 10 and index 6, and the default digitsOffsetX of -0.08 gives index 24. The
    /// null check covers calls made before the menu exists.
    /// </summary>
    private void UpdateRuntimeMenuItems()
    {
        if (magColorSelectItem == null) return;

        int magIndex = Array.IndexOf(colorHexOptions, runtimeConfig.MagazineColorHex);
        magColorSelectItem.Index = magIndex >= 0 ? magIndex : 0;

        int ammoIndex = Array.IndexOf(colorHexOptions, runtimeConfig.BulletColorHex);
        roundsColorSelectItem.Index = ammoIndex >= 0 ? ammoIndex : 0;

        widthSelectItem.Index = FindClosestIndex(runtimeConfig.width, widthValues);
        magwidthSelectItem.Index = FindClosestIndex(runtimeConfig.magCenteredWidth, magwidthValues);
        magheightSelectItem.Index = FindClosestIndex(runtimeConfig.magHeight, magheightValues);
        roundGapSelectItem.Index = FindClosestIndex(runtimeConfig.roundGap, roundGapValues);
        roundsepSelectItem.Index = FindClosestIndex(runtimeConfig.roundSep, roundsepValues);
        digitsOffsetSelectItem.Index = FindClosestIndex(runtimeConfig.digitsOffsetX, digitsOffsetValues);
    }

    /// <summary>
    /// With no file present, the defaults are written out first so a file always exists afterwards.
    /// </summary>
    private void LoadConfig()
    {
        if (!File.Exists(configPath))
        {
            SaveConfig();
            UpdateColors();
            UpdateRuntimeMenuItems();
            return;
        }

        string[] lines = File.ReadAllLines(configPath);
        foreach (string line in lines)
        {
            if (string.IsNullOrWhiteSpace(line) || line.StartsWith("#")) continue;
            // Only lines with exactly one '=' are used. This also drops the ";Magazine config"
            // header written by SaveConfig, because it has no '='.
            string[] keyvalue = line.Split('=');
            if (keyvalue.Length != 2) continue;
            string key = keyvalue[0].Trim();
            string value = keyvalue[1].Trim();
            // Unknown keys are ignored, and numbers that fail to parse leave the previous value.
            // The file keys do not match the field names ("RoundAlpha" feeds roundGap,
            // "ToSpawnPosition" feeds digitsOffsetX), so renaming a key would make existing files
            // lose that setting. Color strings are stored as read and only parsed later by
            // UpdateColors.
            switch (key)
            {
                case "MagazineColor": runtimeConfig.MagazineColorHex = value; break;
                case "RoundsColor":   runtimeConfig.BulletColorHex = value; break;
                case "Width":          { float f; if (float.TryParse(value, out f)) runtimeConfig.width = f; break; }
                case "MagazineWidth":  { float f; if (float.TryParse(value, out f)) runtimeConfig.magCenteredWidth = f; break; }
                case "MagazineHeight": { float f; if (float.TryParse(value, out f)) runtimeConfig.magHeight = f; break; }
                case "RoundAlpha":     { float f; if (float.TryParse(value, out f)) runtimeConfig.roundGap = f; break; }
                case "RoundSeparation":{ float f; if (float.TryParse(value, out f)) runtimeConfig.roundSep = f; break; }
                case "ToSpawnPosition":{ float f; if (float.TryParse(value, out f)) runtimeConfig.digitsOffsetX = f; break; }
            }
        }

        UpdateColors();
        UpdateRuntimeMenuItems();
    }

    /// <summary>
    /// Rewrites the whole file with every value at four decimals, using the same keys LoadConfig
    /// reads.
    /// </summary>
    private void SaveConfig()
    {
        List<string> lines = new List<string>
        {
            ";Magazine config",
            "MagazineColor=" + runtimeConfig.MagazineColorHex,
            "RoundsColor=" + runtimeConfig.BulletColorHex,
            "Width=" + runtimeConfig.width.ToString("F4"),
            "MagazineWidth=" + runtimeConfig.magCenteredWidth.ToString("F4"),
            "MagazineHeight=" + runtimeConfig.magHeight.ToString("F4"),
            "RoundAlpha=" + runtimeConfig.roundGap.ToString("F4"),
            "RoundSeparation=" + runtimeConfig.roundSep.ToString("F4"),
            "ToSpawnPosition=" + runtimeConfig.digitsOffsetX.ToString("F4"),
        };

        File.WriteAllLines(configPath, lines);
    }
    private void UpdateColors()
    {
        magazineColor = ParseColor(runtimeConfig.MagazineColorHex);
        roundsColor = ParseColor(runtimeConfig.BulletColorHex);
    }

    /// <summary>
    /// Linear nearest-value search. Because the comparison is strict, a tie keeps the earlier
    /// index, and an empty array returns 0. Example: 0.028 against the height values (i × 0.002)
    /// matches i = 14, which is index 9.
    /// </summary>
    private int FindClosestIndex(float value, float[] values)
    {
        int ind = 0;
        float dist = float.MaxValue;
        for (int i = 0; i < values.Length; i++)
        {
            float d = Math.Abs(values[i] - value);
            if (d < dist) { dist = d; ind = i; }
        }
        return ind;
    }

    private static void RequestTextureDict(string dictionary)
    {
        Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, dictionary, true);
    }

    /// <summary>
    /// Runs once from the first tick. It builds the phone, its softkey styling and one contact
    /// whose Answered event opens the menu.
    /// </summary>
    private void Initialize()
    {
        if (phoneInitialized) return;

        fruit = new CustomiFruit();
        fruit.CenterButtonColor = Color.Orange;
        fruit.LeftButtonColor = Color.LimeGreen;
        fruit.RightButtonColor = Color.Purple;
        fruit.CenterButtonIcon = SoftKeyIcon.Fire;
        fruit.LeftButtonIcon = SoftKeyIcon.Police;
        fruit.RightButtonIcon = SoftKeyIcon.Website;

        RequestTextureDict("3DWeaponUI - Creating contact");

        fruit.SetWallpaper(new Wallpaper("urban"));
        fruit.SetWallpaper(Wallpaper.BadgerDefault);

        contact = new iFruitContact(ScriptName);
        contact.DialTimeout = 3000;
        contact.Active = true;
        contact.Icon = new ContactIcon("3DWeaponUI - Creating contact");
        contact.Name = ScriptName;
        contact.Answered += OnPhoneCalled;

        fruit.Contacts.Add(contact);

        phoneInitialized = true;
    }

    /// <summary>
    /// Hides the phone while the menu is shown. First it invokes the first public method named
    /// Open, Launch or Start found on the contact, reporting any exception as a notification. Then
    /// it deactivates the contact, hides the phone through a writable Visible property or else a
    /// Hide method, and destroys the native mobile phone.
    /// </summary>
    private void DisableCellphone()
    {
        if (contact != null)
        {
            var appMethod =
                contact.GetType().GetMethod("Open", BindingFlags.Public | BindingFlags.Instance) ??
                contact.GetType().GetMethod("Launch", BindingFlags.Public | BindingFlags.Instance) ??
                contact.GetType().GetMethod("Start", BindingFlags.Public | BindingFlags.Instance);

            try
            {
                if (appMethod != null)
                    appMethod.Invoke(contact, null);
            }
            catch (Exception e)
            {
                Notification.Show("~r~App Open Error: " + e.Message, false);
            }

            contact.Active = false;
        }

        if (fruit != null)
        {
            var visibleProp = fruit.GetType().GetProperty("Visible", BindingFlags.Public | BindingFlags.Instance);
            if (visibleProp != null && visibleProp.CanWrite)
            {
                try { visibleProp.SetValue(fruit, false); } catch { }
            }
            else
            {
                var hideMethod = fruit.GetType().GetMethod("Hide", BindingFlags.Public | BindingFlags.Instance);
                try { hideMethod?.Invoke(fruit, null); } catch { }
            }
        }

        Function.Call(Hash.DESTROY_MOBILE_PHONE);

        phoneHidden = true;
    }

    /// <summary>
    /// Reverses DisableCellphone using the same reflective lookup, swallowing any exception, and
    /// clears phoneHidden so OnTick stops calling it.
    /// </summary>
    private void EnableCellphone()
    {
        if (contact != null)
            contact.Active = true;

        if (fruit != null)
        {
            var visibleProp = fruit.GetType().GetProperty("Visible", BindingFlags.Public | BindingFlags.Instance);
            try
            {
                if (visibleProp != null && visibleProp.CanWrite)
                    visibleProp.SetValue(fruit, true);
                else
                    fruit.GetType().GetMethod("Show", BindingFlags.Public | BindingFlags.Instance)?.Invoke(fruit, null);
            }
            catch { }
        }

        phoneHidden = false;
    }

    /// <summary>
    /// Works as a toggle: a call while the menu is open closes it and restores the phone. Otherwise
    /// the phone is hidden and the indices are resynced before the menu becomes visible.
    /// </summary>
    private void OnPhoneCalled(iFruitContact caller)
    {
        // Close the menu if it is already open
        if (magCounterMenu != null && magCounterMenu.Visible)
        {
            magCounterMenu.Visible = false;
            EnableCellphone();
            return;
        }

        DisableCellphone();
        UpdateRuntimeMenuItems();

        magCounterMenu.Visible = true;
    }

    /// <summary>
    /// The index is always valid for the chosen array because each list item was built from the
    /// names array of the same length. Every change is saved at once and the colors are reparsed,
    /// so the next frame draws the new look.
    /// </summary>
    private void OnMenuChange(UIMenu sender, UIMenuListItem list, int index)
    {
        if (list == magColorSelectItem)
            runtimeConfig.MagazineColorHex = colorHexOptions[index];
        else if (list == roundsColorSelectItem)
            runtimeConfig.BulletColorHex = colorHexOptions[index];
        else if (list == widthSelectItem)
            runtimeConfig.width = widthValues[index];
        else if (list == magwidthSelectItem)
            runtimeConfig.magCenteredWidth = magwidthValues[index];
        else if (list == magheightSelectItem)
            runtimeConfig.magHeight = magheightValues[index];
        else if (list == roundGapSelectItem)
            runtimeConfig.roundGap = roundGapValues[index];
        else if (list == roundsepSelectItem)
            runtimeConfig.roundSep = roundsepValues[index];
        else if (list == digitsOffsetSelectItem)
            runtimeConfig.digitsOffsetX = digitsOffsetValues[index];

        SaveConfig();
        UpdateColors();
        UpdateRuntimeMenuItems();
    }

    /// <summary>
    /// Per-frame order: update the phone, run the one-time setup, then process and draw the menu.
    /// Only after that come weapon polling, smoothing and the HUD draw, so the menu keeps working
    /// even when no weapon is held.
    /// </summary>
    private void OnTick(object o, EventArgs e)
    {
        if (fruit != null) fruit.Update();

        if (phoneSetupPending)
        {
            Initialize();
            phoneSetupPending = false;
        }

        if (magCounterMenu != null)
        {
            if (magCounterMenu.Visible)
            {
                magCounterMenu.ProcessControl(Keys.None);
                magCounterMenu.Draw();
            }
            else if (phoneHidden)
            {
                EnableCellphone();
            }
        }

        Ped player = Game.Player.Character;
        int gameTime = Game.GameTime;

        // ---- Weapon detection (throttled) ----
        if (gameTime - lastWeaponCheckTime >= runtimeConfig.weaponCheckInterval)
        {
            lastWeaponCheckTime = gameTime;
            WeaponHash weapon = player.Weapons.Current.Hash;
            uint unarmed = Function.Call<uint>(Hash.GET_HASH_KEY, "WEAPON_UNARMED");
            // The weapon counts as absent if it is unarmed or equals the fixed constant; both
            // cases clear the detection.
            if ((uint)weapon != unarmed && (int)weapon != 966099553)
            {
                activeWeaponHash = weapon;
                weaponDetected = true;
            }
            else
            {
                weaponDetected = false;
                activeWeaponHash = 0;
            }
        }

        // Returning here also freezes the reticle position, the smoothed ammo and the alpha.
        // Drawing a weapon again resumes from those last values instead of resetting them.
        if (!weaponDetected || activeWeaponHash == 0) return;

        // ---- Weapon ammo info (wider polling) ----
        if (gameTime - lastAmmoUpdateTime >= runtimeConfig.ammoUpdateInterval)
        {
            lastAmmoUpdateTime = gameTime;
            hudAmmoInClip = player.Weapons.Current.AmmoInClip;
            // The clip size is re-read together with the ammo, so it follows weapon changes within
            // one ammo interval (50 ms by default).
            hudClipSize = Function.Call<int>(Hash.GET_MAX_AMMO_IN_CLIP,
                player, (uint)activeWeaponHash, true);
        }

        float delta = Game.LastFrameTime;

        // ---- Player look basis ----
        Vector3 rot = Function.Call<Vector3>(Hash.GET_GAMEPLAY_CAM_ROT, 2);
        float pitch = rot.X * (float)Math.PI / 180f;
        float yaw = rot.Z * (float)Math.PI / 180f;

        // Forward vector from the camera rotation in degrees, with X as pitch and Z as yaw. At yaw
        // 0 and pitch 0 it is (0,1,0), so right becomes (1,0,0). Right stays horizontal and its
        // length shrinks by cos(pitch).
        Vector3 forward = new Vector3(
            (float)(-Math.Sin(yaw) * Math.Cos(pitch)),
            (float)(Math.Cos(yaw) * Math.Cos(pitch)),
            (float)Math.Sin(pitch)
        );
        Vector3 right = new Vector3(forward.Y, -forward.X, 0f);

        // ---- Reticle anchored in front of the camera ----
        Vector3 camPos = Function.Call<Vector3>(Hash.GET_GAMEPLAY_CAM_COORD);
        float weaponDist = 5.5f;
        float lineRight = 1.0f;
        float verticalOffset = -0.65f;

        // Target point is 5.5 units ahead, 1 unit to the right and 0.65 below the camera.
        reticleTargetPos = camPos
            + forward * weaponDist
            + right * lineRight
            + Vector3.WorldUp * verticalOffset;

        if (reticlePos == Vector3.Zero)
            reticlePos = reticleTargetPos;

        // Each frame it closes 12 × frame time of the remaining distance: at 0.016 s that is about
        // 19%.
        reticlePos += (reticleTargetPos - reticlePos) * 12.0f * delta;

        // ---- Smoothed ammo count ----
        smoothedAmmo += (hudAmmoInClip - smoothedAmmo) * 10.0f * delta;

        // ---- Target ammoAlpha ----
        bool showHud = !runtimeConfig.onlyWhenAiming ||
                       Function.Call<bool>(Hash.IS_PLAYER_FREE_AIMING, Game.Player.Handle);

        ammoAlphaTarget = showHud ? 1.0f : 0.0f;
        // Fades toward 1 while aiming, or always when onlyWhenAiming is false, at 8 × frame time
        // per frame. At 0.016 s that is about 13% of the remaining gap.
        ammoAlpha += (ammoAlphaTarget - ammoAlpha) * 8.0f * delta;

        OutputArgument onScreenX = new OutputArgument();
        OutputArgument onScreenY = new OutputArgument();
        // Only the on-screen flag is used. The projected coordinates are ignored because
        // SET_DRAW_ORIGIN places the drawing.
        bool onScreen = Function.Call<bool>(Hash.GET_SCREEN_COORD_FROM_WORLD_COORD,
            reticlePos.X, reticlePos.Y, reticlePos.Z, onScreenX, onScreenY);

        if (onScreen && ammoAlpha > 0.01f)
        {
            // After this call, sprite coordinates are offsets from the projected reticle point,
            // which is why DrawAmmoBar gets 0,0. The origin is cleared right after so other
            // drawing is not shifted.
            Function.Call(Hash.SET_DRAW_ORIGIN, reticlePos.X, reticlePos.Y, reticlePos.Z, 0);
            DrawAmmoBar(0f, 0f, hudAmmoInClip, hudClipSize);
            Function.Call(Hash.CLEAR_DRAW_ORIGIN);
        }
    }

    private void DrawAmmoBar(float originX, float originY, int ammoInClip, int clipSize)
    {
        if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, ScriptName))
        {
            // Texture dictionary not loaded yet, request it
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, ScriptName, false);
            return;
        }

        // Low ammo means at most 30% of the clip; for example 9 of 30 is exactly 0.30 and turns
        // the filled segments red. A zero clip size never counts as low.
        bool isLowAmmo = clipSize > 0 && (float)ammoInClip / clipSize <= 0.30f;

        // ---- 1) BULLET COUNT - glyph sprites ----
        {
            string ammoStr = ammoInClip.ToString();
            float glyphW = 0.036f * runtimeConfig.width;
            float glyphH = 0.062f * runtimeConfig.width;
            // The spacing is 90% of the glyph width, so neighbouring digits overlap slightly. At
            // width 1.0 the second digit sits 0.0324 to the right of the first.
            float glyphSpacing = glyphW * 0.90f;

            // Origin + horizontal offset, alpha scaled by ammoAlpha
            float startX = originX + runtimeConfig.digitsOffsetX;
            float startY = originY - 0.020f;
            int digitAlpha = (int)(255 * ammoAlpha);

            for (int i = 0; i < ammoStr.Length; i++)
            {
                // Each character of the count selects a texture named "ammonumber" followed by
                // that character.
                string texName = "ammonumber" + ammoStr[i];
                float x = startX + i * glyphSpacing;

                Function.Call(Hash.DRAW_SPRITE, ScriptName, texName,
                              x, startY, glyphW, glyphH, 0.0f,
                              magazineColor.R, magazineColor.G, magazineColor.B, digitAlpha);
            }
        }

        // ---- 2) MAGAZINE BAR - ring-segment sprites ----
        {
            // normalizedCount drives both the "which segments are full" logic AND the progress bar width
            float normalizedCount = clipSize > 0 ? smoothedAmmo / clipSize : 0f;

            float magWidth = runtimeConfig.magCenteredWidth;
            float magHeight = runtimeConfig.magHeight;
            float roundGap = runtimeConfig.roundGap;

            // The bar sits roundSep below the digits' line: with the defaults, -0.020 + 0.05 =
            // 0.03.
            float barY = originY - 0.020f + runtimeConfig.roundSep;

            const int segmentCount = 12;
            float segW = magWidth / segmentCount;
            // Clamped at zero so a gap wider than a segment cannot give a negative size.
            float innerSegW = Math.Max(0, segW - roundGap);
            string segTex = "inactive";

            int segmentAlpha = (int)(255 * ammoAlpha);

            // Truncates toward zero: 15 of 30 smoothed rounds gives 0.5 × 12 = 6 filled segments,
            // and 29 of 30 gives 11.
            int filledSegments = (int)(normalizedCount * segmentCount);

            for (int i = 0; i < segmentCount; i++)
            {
                // Segments are centred on the origin. With the default width, segment 0 is at
                // -0.0975 + 0.008125 = -0.089375.
                float segX = originX - magWidth / 2f + i * segW + segW / 2f;

                if (i < filledSegments)
                {
                    // Filled segment
                    Color activeColor = isLowAmmo ? lowAmmoColor : roundsColor;

                    // Filled segments are drawn at twice the inner width, so adjacent sprites
                    // overlap unless the gap is large.
                    Function.Call(Hash.DRAW_SPRITE, ScriptName, segTex,
                                  segX, barY, innerSegW * 2.0f, magHeight,
                                  0.0f,
                                  activeColor.R, activeColor.G, activeColor.B, segmentAlpha);
                }
                else
                {
                    // Empty slots are small fixed dark rectangles whose alpha does not follow
                    // ammoAlpha.
                    Function.Call(Hash.DRAW_RECT, segX, barY,
                                  innerSegW * 0.75f, magHeight * 0.35f,
                                  40, 40, 40, 80);
                }
            }
        }
    }

    /// <summary>
    /// Accepts an optional leading '#' and reads the first three hex pairs as red, green and blue.
    /// It expects at least six hex digits and ignores anything after them. Null or empty input
    /// returns the default color.
    /// </summary>
    private Color ParseColor(string hex)
    {
        if (string.IsNullOrEmpty(hex)) return Color.FromArgb(0, 240, 255);
        if (hex.StartsWith("#")) hex = hex.Substring(1);
        int r = int.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        int g = int.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        int b = int.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        return Color.FromArgb(r, g, b);
    }
}
