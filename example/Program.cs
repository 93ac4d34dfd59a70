/// <summary>
/// Sends each argument and three sample messages through NDebug, then prints what GetLogContext
/// kept.
/// </summary>
public class Program
{
	public static void Main(string[] args)
	{
		foreach (string arg in args)
		{
			NDebug.Log(arg);
		}
		NDebug.LogWaring("a warning");
		NDebug.LogError("an error");
		NDebug.LogGreen("a green line");
		System.Console.Write("Kept:\n" + NDebug.GetLogContext());
	}
}
