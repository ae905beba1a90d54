using System.Diagnostics;

/// <summary>The host started as a player starts it, in a folder of its own: lines typed at it, what it prints read back.</summary>
public class Game
{
	public const string Throw = "swipe 50 100\nswipe 50 100\nswipe 50 100\nswipe 50 100\nswipe 50 100";
	readonly string folder = Directory.CreateTempSubdirectory().FullName;
	public string Platform = "", Setting;

	public Game(params string[] prefs)
	{
		File.WriteAllLines(Path.Combine(folder, "PlayerPrefs.txt"), prefs);
	}

	/// <summary>What the host prints, cut at each screen: the first piece is what the start logged.</summary>
	public string[] Play(params string[] lines)
	{
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll") + " " + Platform)
		{
			WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true
		};
		if (Setting != null)
			start.Environment[Setting.Split('=')[0]] = Setting.Split('=')[1];
		using var host = Process.Start(start)!;
		host.StandardInput.Write(string.Join("\n", lines));
		host.StandardInput.Close();
		string output = host.StandardOutput.ReadToEnd();
		host.WaitForExit();
		return output.Split("== ");
	}

	public int Pref(string key) => int.Parse(File.ReadAllLines(Path.Combine(folder, "PlayerPrefs.txt")).Single(line => line.StartsWith(key + "="))[(key.Length + 1)..]);

	public static int Count(IEnumerable<string> output, string text) => string.Concat(output).Split(text).Length - 1;

	public static string[] Repeat(int times, params string[] lines) => Enumerable.Repeat(lines, times).SelectMany(line => line).ToArray();
}
