// Stand-in for the Unity player: starts in scene 0 and reads commands from standard input, one a
// line ("#" starts a comment); end of input quits, and quitting ends the process at once.
public static class Program
{
	public static void Main()
	{
		Shell.Start();
		string line;
		while (!UnityEngine.Engine.quit && (line = System.Console.ReadLine()) != null)
			Shell.Execute(line);
		System.Console.Out.Flush();
		System.Environment.Exit(0);
	}
}
