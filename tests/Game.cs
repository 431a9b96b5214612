using System.Diagnostics;
using System.Text;

// Runs the built game as a player would: in a folder of its own, commands typed on its standard
// input; what it saved is read back from that folder's playerprefs.txt.
class Game
{
    public readonly string Folder = Directory.CreateTempSubdirectory("escape").FullName;

    public string Options = "";
    public string Output;

    // saved: progress to start from, one "int KEY VALUE" or "string KEY VALUE" a line.
    public Game(params string[] saved)
    {
        File.WriteAllLines(Path.Combine(Folder, "playerprefs.txt"), saved);
    }

    // The last screen printed.
    public string Screen => Output.Substring(Output.LastIndexOf("scene "));

    // How many times the game printed the text.
    public int Count(string text) => Output.Split(text).Length - 1;

    public string[] Saved => File.ReadAllLines(Path.Combine(Folder, "playerprefs.txt"));

    // Starts the game and types the commands.
    public Game Run(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "EscapeGame.dll") + " " + Options)
        {
            WorkingDirectory = Folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            StandardOutputEncoding = Encoding.UTF8,
        };
        using Process game = Process.Start(start);
        foreach (string command in commands) game.StandardInput.WriteLine(command);
        game.StandardInput.Close();
        Output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        return this;
    }

    // Continues from the saved progress on the title screen, then types the commands.
    public Game Continue(params string[] commands)
    {
        return Run(new[] { "tap StartCanvas/load", "wait 1" }.Concat(commands).ToArray());
    }
}
