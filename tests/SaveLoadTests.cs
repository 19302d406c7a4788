/*
 * Exercises the save, load and high-score screens against real files in the savegames folder under
 * Application.dataPath. Games are saved one value per line in files ending .cgm. The score file
 * holds name-score entries separated by semicolons. Saves are listed ten to a page with "..."
 * filling empty slots.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static LevelScene;

public class SaveLoadTests : GameTest
{
    string SaveFolder => Path.Combine(Application.dataPath, "savegames");

    /// <summary>
    /// Builds every text the save screen fills plus the file-name field, then runs one frame so the
    /// values are in place before they are read.
    /// </summary>
    void SaveScreen()
    {
        foreach (string name in new[] { "LevelsCompleted", "PlayerSpeed", "MaxSeats", "FuelCapacity", "FuelUsage", "MaxFare", "Money", "Score" })
            Make(name, typeof(TextMesh));
        Make("FileName", typeof(TextMesh), typeof(GetFileNamejs));
        Host.Frame();
    }

    [Fact]
    public void SaveWritesThePlayersValuesOrRefusesAnEmptyName()
    {
        // hard1 sets the difficulty values that go into the saved lines along with the money,
        // score and level set here.
        Click(Button("hard1"));
        (GS.PlayerMoney, GS.PlayerScore, GS.CurrentLevel) = (77, 55, 4);
        SaveScreen();
        // Level 4 shows as "4 out of 65", and the name field starts as "newgame".
        Assert.Equal(("4 out of 65", "newgame"), (Text("LevelsCompleted"), Text("FileName")));
        // Seven backspaces clear the seven letters of "newgame" before "mine" is typed.
        Type("\b\b\b\b\b\b\bmine");
        Click(Button("save"));
        Assert.Equal(("Saved !", "mine"), (Text("Txt"), GS.FileName));
        string[] lines = File.ReadAllLines(Path.Combine(SaveFolder, "mine.cgm"));
        // Only the first thirteen lines and the last one are checked: the level 4 comes first, the
        // money 77 is the eleventh line, and the score 55 is the last.
        Assert.Equal(new[] { "4", "2", "0", "0", "3", "-1", "0", "0", "0", "12", "77", "100", "100" }, lines[..13]);
        Assert.Equal("55", lines[^1]);

        UnityEngine.Object.Destroy(GameObject.Find("Txt"));
        // Four backspaces empty "mine", so the next save is refused.
        Type("\b\b\b\b");
        Click(Button("save"));
        Assert.Equal("Filename is empty !", Text("Txt"));
    }

    [Fact]
    public void SavedGamesAreListedTenToAPageAndTheSelectedOneLoads()
    {
        // Twelve saves named game0 to game11 with money 100 + i let a loaded game be matched back
        // to its file.
        Click(Button("kid1"));
        SaveScreen();
        GameObject save = Button("save");
        for (int i = 0; i < 12; i++)
        {
            GS.PlayerMoney = 100 + i;
            Script<TextMesh>(GameObject.Find("FileName")).text = "game" + i;
            Click(save);
        }
        Application.LoadLevel("LoadGame");
        Host.Frame();

        // Ten slots sit at z -1 to -10 with indexes 1 to 10, so the marker's z shows which slot is
        // chosen.
        GameObject marker = Make("FileMarker", typeof(FileMarkerjs));
        for (int i = 1; i <= 10; i++)
        {
            GameObject slot = Make("Game" + i, typeof(TextMesh), typeof(SelectFilejs));
            slot.transform.position = new Vector3(0, 0, -i);
            Script<SelectFilejs>(slot).index = i;
        }
        Host.Frame();
        // Page two holds the last two of the twelve files followed by eight "..." fillers. Page
        // one plus those two gives 12 distinct names, so no file appears twice, and pressing next
        // again stays on page two.
        string[] Page() => Array.ConvertAll(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }, i => Text("Game" + i));
        string[] first = Page();
        Click(Button("nextfile"));
        string[] second = Page();
        Assert.Equal(new[] { "...", "..." }, second[^2..]);
        Assert.Equal(8, Array.FindAll(second, t => t == "...").Length);
        Assert.Equal(12, new System.Collections.Generic.HashSet<string>(first) { second[0], second[1] }.Count);
        Click(Button("nextfile"));
        Assert.Equal(second, Page());

        // Slot 5 on page two is a filler, so loading it gives "File is empty!".
        GameObject.Find("Game5").SendMessage("OnMouseDown");
        Click(Button("loadthegame"));
        Assert.Equal("File is empty!", Text("Txt"));

        Click(Button("previousfile"));
        GameObject.Find("Game3").SendMessage("OnMouseDown");
        Assert.Equal((3, -3f), (Script<FileMarkerjs>(marker).fileindex, marker.transform.position.z));
        string chosen = Text("Game3");
        GS.PlayerMoney = 0;
        // hard1 is clicked just before loading. The loaded game still brings back the kid1 values
        // it was saved with (difficulty 4, fuel 150, delivery 10) and money of 100 plus the number
        // in its name, and it starts level 2 with a target of 3.
        Click(Button("hard1"));
        Click(Button("loadthegame"));
        Assert.Equal(("Level", chosen, 100 + int.Parse(chosen[4..])), (Application.loadedLevelName, GS.FileName, GS.PlayerMoney));
        Assert.Equal((4, 2, 0, 150f, 150f, 10), (GS.DifficultyLevel, GS.CurrentLevel, GS.ArcadeMode, GS.FuelMax, GS.FuelCurrent, GS.CustomerDeliveryTime));
        Assert.Equal(3, GS.TargetCustomers);
    }

    /// <summary>
    /// Splits the score file on semicolons into its name-score entries.
    /// </summary>
    string[] ScoreLines() => File.ReadAllText(Path.Combine(SaveFolder, "score")).Split(';');

    /// <summary>
    /// Loads EnterName, sets the score and builds the score and name fields. One frame shows the
    /// score before the name is typed and savescore is pressed.
    /// </summary>
    void EnterScore(int score, string name)
    {
        Application.LoadLevel("EnterName");
        Host.Frame();
        GS.PlayerScore = score;
        Make("Score", typeof(TextMesh));
        Make("PlayerName", typeof(TextMesh), typeof(GetPlayerNamejs));
        Host.Frame();
        Assert.Equal(score.ToString(), Text("Score"));
        Type(name);
        Click(Button("savescore"));
    }

    [Fact]
    public void AScoreTakesItsPlaceInTheTopTenAndTheTenAreShown()
    {
        // The shipped score file is copied in first, and it holds ten entries.
        Directory.CreateDirectory(SaveFolder);
        File.Copy(Path.Combine(AppContext.BaseDirectory, "Data", "savegames", "score"), Path.Combine(SaveFolder, "score"));
        string shipped = File.ReadAllText(Path.Combine(SaveFolder, "score"));
        Assert.Equal(10, ScoreLines().Length);

        // An empty name is refused with "Enter your name!".
        EnterScore(0, "");
        Assert.Equal("Enter your name!", Text("Txt"));
        // A score of 0 moves on to HighScores but leaves the file byte for byte as shipped, so it
        // does not enter the ten.
        EnterScore(0, "Zero");
        Assert.Equal(("HighScores", shipped), (Application.loadedLevelName, File.ReadAllText(Path.Combine(SaveFolder, "score"))));

        // Each new score is placed by value, so the three entries read 50, 40, 30 at the top. Only
        // the first seven shipped entries remain after them.
        EnterScore(30, "Ann");
        EnterScore(50, "Bob");
        EnterScore(40, "Cy");
        Assert.Equal(new[] { "Bob-50", "Cy-40", "Ann-30" }, ScoreLines()[..3]);
        Assert.Equal(ScoreLines()[3..], shipped.Split(';')[..7]);

        for (int i = 1; i <= 10; i++) Make("Game" + i, typeof(TextMesh));
        Make("HighScore", typeof(HighScorejs));
        Host.Frame();
        // The display shows entries as "name - score" in slots Game1 to Game10. Game10 holds the
        // seventh shipped entry.
        Assert.Equal(("Bob - 50", "Ann - 30", shipped.Split(';')[6].Replace("-", " - ")), (Text("Game1"), Text("Game3"), Text("Game10")));
    }
}
