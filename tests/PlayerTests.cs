/*
 * Runs the built player as a child process, feeds it one command per line, and checks the screens
 * it prints. Play returns those screens in order, the menu first. Tile and PlayerPosition read the
 * map grid and the player's position back out of one screen. Screen indexes in the tests follow
 * from which commands print a screen: unknown commands and actions that end the program add none.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

/// <summary>
/// Each job as a user plays it: the built player, commands typed on its standard input, the
/// screens it prints read back.
/// </summary>
public class PlayerTests
{
    /// <summary>
    /// The player's own folder, where its build leaves the launcher that restart starts.
    /// </summary>
    private static readonly string Folder = PlayerFolder();

    /// <summary>
    /// Climbs four folders from the test output, for example tests/bin/Debug/net8.0, to the root.
    /// It then takes the same configuration and framework folders under player/bin.
    /// </summary>
    private static string PlayerFolder()
    {
        // The base directory ends with a separator. Without trimming it, Name would be empty and
        // every Parent would be one level too low.
        DirectoryInfo output = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        return Path.Combine(output.Parent.Parent.Parent.Parent.FullName, "player", "bin", output.Parent.Name, output.Name);
    }

    /// <summary>
    /// The screens printed, the menu first; a line said of a command stands at the end of the
    /// screen before it.
    /// </summary>
    private static string[] Play(params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo(Path.Combine(Folder, "player"));
        start.RedirectStandardInput = true;
        start.RedirectStandardOutput = true;
        start.RedirectStandardError = true;
        using (Process process = Process.Start(start))
        {
            // Standard error is drained in the background so that a full error pipe cannot stall
            // the child while standard output is read.
            Task<string> errors = process.StandardError.ReadToEndAsync();
            process.StandardInput.Write(string.Join("\n", commands) + "\n");
            // Closing input gives the player end of file after the last command, so ReadToEnd
            // returns once it exits.
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            // Anything printed before the first marker is dropped.
            return output.Split("== screen ==\n").Skip(1).ToArray();
        }
    }

    /// <summary>
    /// The map's character for tile x, y, row y=24 drawn first under the camera line.
    /// </summary>
    private static char Tile(string screen, int x, int y)
    {
        string[] lines = screen.Split('\n');
        int camera = Array.FindIndex(lines, line => line.StartsWith("camera "));
        // The grid's top line is y=24, just under the camera line, so y=0 is 25 lines down. For
        // example, tile 12,9 is line camera+16, column 12.
        return lines[camera + 25 - y][x];
    }

    private static float[] PlayerPosition(string screen)
    {
        Match match = Regex.Match(screen, @"Player: at \((\S+), (\S+)\)");
        // The invariant culture reads a dot decimal point whatever the machine's culture is.
        return new float[] { float.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture) };
    }

    [Fact]
    public void PlayStartsTheGameFromTheMenu()
    {
        // None of the first three commands makes a screen; their errors are appended to the menu.
        // Only Jouer.jouer prints the second screen.
        string[] screens = Play("foo", "Jouer.nothing", "click nothing", "Jouer.jouer");

        Assert.Equal(2, screens.Length);
        Assert.Equal("Jouer\nquit\n\nunknown command: foo\nunknown object or method: Jouer.nothing\nunknown object: nothing\n", screens[0]);
        Assert.Contains("ActionsList\n  MapView\n  Sites\n  CityView: hidden\n", screens[1]);
        Assert.Contains("  Days: 1\n  Survivors: 20\n  Defence: 20\n  Wood: 10\n  Metal: 10\n  Food: 120\n  Water: 100\n", screens[1]);
    }

    [Fact]
    public void QuitEndsThePlayer()
    {
        // The player exits on quit, so Jouer.jouer is never read.
        string[] screens = Play("quit.quitte", "Jouer.jouer");

        Assert.Single(screens);
    }

    [Fact]
    public void RestartStartsANewPlayerAtTheMenu()
    {
        // The third screen, after restart, is the bare menu again.
        string[] screens = Play("Jouer.jouer", "restart.redemarre");

        Assert.Equal(3, screens.Length);
        Assert.Contains("DataDisplayer", screens[1]);
        Assert.Equal("Jouer\nquit\n\n", screens[2]);
    }

    [Fact]
    public void BuildingASiteSpendsItsCostOrSaysWhyNot()
    {
        // The wall takes all 10 wood and 10 metal and adds 20 defence, so the pump in screens[5]
        // lacks metal.
        string[] screens = Play("Jouer.jouer", "wait 1", "click Sites", "click buildWall", "click buildPump");

        Assert.Contains("SitePanel: You successfully created a wall !\n", screens[4]);
        Assert.Contains("  Defence: 40\n  Wood: 0\n  Metal: 0\n", screens[4]);
        Assert.Contains("SitePanel: Need more metal\n", screens[5]);
    }

    [Fact]
    public void TheMapButtonsSwitchBetweenMapAndVillage()
    {
        // screens[3] follows click MapView and screens[4] click CityView. H is the house at 12,12
        // and # is an unseen tile.
        string[] screens = Play("Jouer.jouer", "wait 1", "click MapView", "click CityView");

        Assert.Contains("  MapView: hidden\n  Sites: hidden\n  CityView\n  Expeditions\n  SelectCase\n  popup\n", screens[3]);
        Assert.DoesNotContain("Village", screens[3]);
        Assert.Equal('H', Tile(screens[3], 12, 12));
        Assert.Equal('#', Tile(screens[3], 0, 0));
        Assert.Contains("  MapView\n  Sites\n  CityView: hidden\n", screens[4]);
        Assert.Contains("Village\n  WatchTower\n", screens[4]);
        Assert.DoesNotContain("camera", screens[4]);
    }

    [Fact]
    public void ASeenTileShowsItsTooltipUntilARightDrag()
    {
        // screens[4] is the unseen tile 0,0, with no tooltip. screens[5] is the seen house tile,
        // and screens[6] is after the drag.
        string[] screens = Play("Jouer.jouer", "wait 1", "click MapView", "tile 0 0", "tile 12 12", "drag 4 4");

        Assert.DoesNotContain("Tooltip", screens[4]);
        Assert.Contains("Map\n  Tooltip\n    Perso\n    Zombi: Zombie : 0\n    Ruine\n", screens[5]);
        Assert.Contains("camera (0, 0)", screens[5]);
        Assert.DoesNotContain("Tooltip", screens[6]);
        Assert.DoesNotContain("camera (0, 0)", screens[6]);
    }

    [Fact]
    public void AnExpeditionIsSentAndPlaysItsDayOut()
    {
        // screens[5] follows the slide, [7] the first tile pick, [8] the refusal and [11] the
        // accepted expedition. The 16 quarter-second waits let the trip play out.
        string[] commands = { "Jouer.jouer", "wait 1", "click MapView", "click Expeditions", "slide troopSlider 5", "click SelectCase", "tile 12 9", "reponse.no", "click SelectCase", "tile 12 9", "reponse.yes", "Validation.entree", "hold 0 1.5" };
        string[] screens = Play(commands.Concat(Enumerable.Repeat("wait 0.25", 16)).ToArray());

        Assert.Contains("TroopMenu\n  troopSlider: value 5\n    TroopCount: 5\n", screens[5]);
        Assert.Equal('*', Tile(screens[7], 12, 9));
        Assert.Contains("Popup\n  reponse\n", screens[7]);
        Assert.Equal('#', Tile(screens[8], 12, 9));
        Assert.DoesNotContain("reponse", screens[8]);
        Assert.Equal('E', Tile(screens[11], 12, 12));
        Assert.Contains(screens, screen => screen.Contains("camera") && Tile(screen, 12, 11) == 'E');
        string last = screens[screens.Length - 1];
        // Only the grid after the camera line is searched. E elsewhere on the screen does not
        // count.
        Assert.DoesNotContain("E", last.Substring(last.IndexOf("camera")));
        Assert.Equal('H', Tile(last, 12, 12));
        // Every tile walked over is no longer unseen.
        Assert.All(new int[] { 9, 10, 11 }, y => Assert.NotEqual('#', Tile(last, 12, y)));
        Assert.Contains("  Days: 3\n", last);
    }

    [Fact]
    public void HoldingInTheValidationZoneEndsTheDay()
    {
        // screens[6] and screens[9] follow the first and the last wait 1.
        string[] screens = Play("Jouer.jouer", "wait 1", "Validation.entree", "Validation.sortie", "hold 0 1.5", "wait 1", "Validation.entree", "hold 0 1.5", "wait 1");

        Assert.Contains("  Days: 2\n", screens[6]);
        Assert.Contains("  Days: 3\n", screens[9]);
    }

    [Fact]
    public void TheAttackThatBeatsTheDefenceEndsTheGame()
    {
        // Holding for 18 seconds runs day after day until an attack beats the defence.
        string[] screens = Play("Jouer.jouer", "wait 1", "Validation.entree", "hold 0 18", "Validation.sortie", "click MapView");

        string last = screens[screens.Length - 1];
        Match survived = Regex.Match(last, @"GameOver: Vous avez survecu (\d+) jours\n");
        Assert.True(survived.Success, last);
        // The Days counter stands one past the days survived.
        Assert.Contains("  Days: " + (int.Parse(survived.Groups[1].Value) + 1) + "\n", last);
        Assert.Contains("Map: triggers GameOver\n", last);
        Assert.DoesNotContain("camera", last);
    }

    [Fact]
    public void TheArrowKeysPushThePlayer()
    {
        // screens[2], [3] and [4] follow the three keys. The left push lasts three times as long
        // as the right one.
        string[] screens = Play("Jouer.jouer", "key RightArrow 0.5", "key UpArrow 0.5", "key LeftArrow 1.5");

        float[] right = PlayerPosition(screens[2]);
        float[] up = PlayerPosition(screens[3]);
        float[] left = PlayerPosition(screens[4]);
        Assert.True(right[0] > 0 && right[1] == 0);
        Assert.True(up[1] > 0);
        Assert.True(left[0] < up[0]);
    }
}
