using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GTA;
using Xunit;

/// <summary>
/// Runs the real script through the example's host, as the start does, in a fresh folder (where
/// the settings file is written) and a fresh stand-in game for each test.
/// </summary>
public class ScriptTests : IDisposable
{
    /// <summary>
    /// A relative path, so it resolves inside the per-test folder made current in the constructor.
    /// </summary>
    private const string SettingsFile = "Scripts\\_3DWeaponUI.ini";
    private readonly string previousFolder = Environment.CurrentDirectory;
    private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    /// <summary>
    /// Stays null until the first Run; setting it back to null makes the next Run build a new
    /// script.
    /// </summary>
    private Program host;

    public ScriptTests()
    {
        Directory.CreateDirectory(folder);
        Environment.CurrentDirectory = folder;
        // GameState is static, so without this a test would see the weapon, camera, phone and
        // draws of the previous test.
        GameState.Reset();
    }

    public void Dispose()
    {
        Environment.CurrentDirectory = previousFolder;
        // The working directory is restored first, so the folder being deleted is no longer
        // current; the recursive delete removes the written settings file with it.
        Directory.Delete(folder, true);
    }

    private void Run(params string[] commands)
    {
        if (host == null) host = new Program(TextWriter.Null);
        foreach (string command in commands) host.Execute(command);
    }

    /// <summary>
    /// Draws holds only the last frame's calls, because RunFrame clears it before each Tick.
    /// </summary>
    private static List<DrawCall> Sprites(string texture)
    {
        return GameState.Draws.Where(d => d.Texture == texture).ToList();
    }

    /// <summary>
    /// DRAW_RECT records no texture, which is how rects are told apart from sprites.
    /// </summary>
    private static List<DrawCall> Rects()
    {
        return GameState.Draws.Where(d => d.Texture == null).ToList();
    }

    private static void AssertColour(DrawCall draw, int r, int g, int b)
    {
        // Alpha is not compared; tests that care check A separately.
        Assert.Equal(new[] { r, g, b }, new[] { draw.R, draw.G, draw.B });
    }

    private static void AssertMenuShows(string item, string value)
    {
        // Matches the "Text < value >" part that UIMenu.Draw writes, so the "> " selection marker
        // does not matter.
        Assert.Contains(GameState.Menu, line => line.Contains(item + " < " + value + " >"));
    }

    // ---- Start and settings file ----

    [Fact]
    public void StartWritesTheDefaultSettingsAndLaterStartsReadThemBackAtTheNearestMenuSteps()
    {
        Run("tick 2");
        Assert.Contains("3DWeaponUI", GameState.TextureDictionaries.Keys);
        Assert.Equal(new[] { ";Magazine config", "MagazineColor=00F0FF", "RoundsColor=00F0FF", "Width=1.0000",
            "MagazineWidth=0.1950", "MagazineHeight=0.0280", "RoundAlpha=0.0020", "RoundSeparation=0.0500",
            "ToSpawnPosition=-0.0800" }, File.ReadAllLines(SettingsFile));

        // Only three keys are written; the menu must show defaults for the rest, such as the 0.028
        // magazine height.
        File.WriteAllLines(SettingsFile, new[] { "MagazineColor=FF0000", "Width=1.23", "ToSpawnPosition=0.0110" });
        GameState.Reset();
        host = null;
        // The leading tick creates the host and runs frame 1 (1000 / 60 = 16 ms) before dialling.
        Run("tick 1", "dial 3DWeaponUI", "tick 200");
        AssertMenuShows("Magazine color", "PrimaryRed");
        AssertMenuShows("Anchor width mult", "1.2x");
        AssertMenuShows("Vertical offset", "0.010");
        AssertMenuShows("Magazine height", "0.028");
    }

    [Fact]
    public void SettingsLinesThatAreCommentsUnknownMalformedOrUnparsableKeepTheDefaults()
    {
        // One comment, one trailing '=', one unknown key, one unparsable number and one blank
        // line, then two valid lines.
        File.WriteAllLines(SettingsFile, new[] { "#RoundsColor=FF0000", "RoundsColor=00FF00=", "Colour=FF0000",
            "MagazineHeight=abc", "", "MagazineColor=FFFF00", "Width=2" });
        Run("weapon WEAPON_PISTOL 12 12", "aim on", "tick 60");

        DrawCall digit = Sprites("ammonumber1").Single();
        AssertColour(digit, 255, 255, 0);
        Assert.Equal(0.072f, digit.Width, 4);
        DrawCall segment = Sprites("inactive").First();
        AssertColour(segment, 0, 240, 255);
        Assert.Equal(0.028f, segment.Height, 4);
    }

    // ---- Ammo readout ----

    [Fact]
    public void ReadoutDrawsTheClipCountAndTwelveSegmentsAtTheAnchorWhileAiming()
    {
        // 27 rounds of 30 give the digit sprites 2 and 7; the 12 segments split into 10 filled
        // sprites and 2 grey rects.
        Run("weapon WEAPON_CARBINERIFLE 30 30", "aim on", "tick 60", "weapon WEAPON_CARBINERIFLE 27 30", "tick 60");

        Assert.Equal(new[] { "ammonumber2", "ammonumber7" }, GameState.Draws.Take(2).Select(d => d.Texture));
        AssertColour(GameState.Draws[0], 0, 240, 255);
        List<DrawCall> filled = Sprites("inactive");
        Assert.Equal(10, filled.Count);
        Assert.All(filled, d => AssertColour(d, 0, 240, 255));
        Assert.Equal(2, Rects().Count);
        Assert.All(Rects(), d => Assert.Equal(new[] { 40, 40, 40, 80 }, new[] { d.R, d.G, d.B, d.A }));
        Assert.All(GameState.Draws, d =>
        {
            // With the camera at the origin and zero rotation, this origin projects to depth 5.5
            // and screen x ≈ 0.61, y ≈ 0.63, which is on screen.
            Assert.Equal(1f, d.Origin.Value.X, 3);
            Assert.Equal(5.5f, d.Origin.Value.Y, 3);
            Assert.Equal(-0.65f, d.Origin.Value.Z, 3);
        });
    }

    [Fact]
    public void SegmentsTurnRedAtThirtyPercentOfTheClipOrLess()
    {
        // 10 of 30 is 33%, still cyan; 9 of 30 is exactly 30%, so red.
        Run("weapon WEAPON_CARBINERIFLE 10 30", "aim on", "tick 120");
        Assert.All(Sprites("inactive"), d => AssertColour(d, 0, 240, 255));

        Run("weapon WEAPON_CARBINERIFLE 9 30", "tick 4");
        Assert.NotEmpty(Sprites("inactive"));
        Assert.All(Sprites("inactive"), d => AssertColour(d, 255, 0, 0));
    }

    [Fact]
    public void NothingIsDrawnUnarmedNotAimingOrWithTheAnchorOffScreen()
    {
        Run("weapon WEAPON_UNARMED 0 0", "aim on", "tick 60");
        Assert.Empty(GameState.Draws);

        Run("weapon WEAPON_PISTOL 12 12", "tick 60");
        Assert.NotEmpty(GameState.Draws);

        // With yaw 180, depth becomes -5.5 for the same origin, so
        // GET_SCREEN_COORD_FROM_WORLD_COORD reports it as behind the camera.
        Run("camera 0 0 0 0 180", "tick 1");
        Assert.Empty(GameState.Draws);
        Run("tick 30");
        Assert.NotEmpty(GameState.Draws);

        Run("aim off", "tick 10");
        Assert.NotEmpty(GameState.Draws);
        Assert.True(GameState.Draws[0].A < 255);
        Run("tick 60");
        Assert.Empty(GameState.Draws);
    }

    [Fact]
    public void NothingIsDrawnUntilTheTextureDictionaryHasLoaded()
    {
        Run("tick 1");
        // Clearing forgets the earlier request, so the key can only reappear through a new
        // request.
        GameState.TextureDictionaries.Clear();
        Run("weapon WEAPON_PISTOL 12 12", "aim on", "tick 17");
        Assert.Empty(GameState.Draws);
        Assert.Contains("3DWeaponUI", GameState.TextureDictionaries.Keys);

        Run("tick 1");
        Assert.NotEmpty(GameState.Draws);
    }

    // ---- Phone contact and menu ----

    [Fact]
    public void DiallingTheContactOpensTheMenuWithThePhoneAwayAndBackBringsThePhoneBack()
    {
        // Dialled at 16 ms; after 179 frames the time is 3000 ms, and the next two frames reach
        // 3016 ms and 3033 ms.
        Run("tick 1", "dial 3DWeaponUI", "tick 179");
        Assert.Empty(GameState.Menu);

        Run("tick 2");
        // One title line plus eight item lines.
        Assert.Equal(9, GameState.Menu.Count);
        Assert.False(GameState.PhoneOut);
        Assert.False(GameState.Phone.Visible);
        Assert.False(GameState.Phone.Contacts.Single().Active);
        Assert.False(GameState.Dial("3DWeaponUI"));

        // PressedKey is reset after each frame, so Back acts on exactly one Tick.
        Run("key Back", "tick 1");
        Assert.Empty(GameState.Menu);
        Run("tick 1");
        Assert.True(GameState.Phone.Visible);
        Assert.True(GameState.Dial("3DWeaponUI"));
    }

    [Fact]
    public void ChangingMenuSettingsRewritesTheFileAndTheNextReadout()
    {
        Run("weapon WEAPON_PISTOL 12 12", "aim on", "tick 1", "dial 3DWeaponUI", "tick 200",
            "key Down", "tick 1", "key Right", "tick 1");
        Assert.Contains("RoundsColor=FF0080", File.ReadAllLines(SettingsFile));
        Assert.All(Sprites("inactive"), d => AssertColour(d, 255, 0, 128));

        // Three Downs move the selection from item 1 to item 4, and Right steps that list from
        // 0.028 to 0.030.
        Run("key Down", "tick 1", "key Down", "tick 1", "key Down", "tick 1", "key Right", "tick 1");
        AssertMenuShows("Magazine height", "0.030");
        Assert.Contains("MagazineHeight=0.0300", File.ReadAllLines(SettingsFile));
        Assert.All(Sprites("inactive"), d => Assert.Equal(0.030f, d.Height, 4));
    }

    [Fact]
    public void AColourNotInTheListShowsTheFirstEntryButKeepsItsHexUntilAColourIsChosen()
    {
        File.WriteAllLines(SettingsFile, new[] { "MagazineColor=123456" });
        Run("weapon WEAPON_PISTOL 12 12", "aim on", "tick 1", "dial 3DWeaponUI", "tick 200");
        AssertMenuShows("Magazine color", "DarkMagenta");
        AssertColour(Sprites("ammonumber1").Single(), 0x12, 0x34, 0x56);

        // Up from the first item wraps to the last one, so this Right changes a different setting
        // and the unlisted hex survives.
        Run("key Up", "tick 1", "key Right", "tick 1");
        Assert.Contains("MagazineColor=123456", File.ReadAllLines(SettingsFile));

        // Down wraps back to the first item, and Right moves the colour list to its second entry.
        Run("key Down", "tick 1", "key Right", "tick 1");
        Assert.Contains("MagazineColor=BF00FF", File.ReadAllLines(SettingsFile));
    }
}
