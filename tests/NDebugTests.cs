/*
 * Checks NDebug against a redirected console. Each test's constructor drains earlier kept messages
 * and swaps standard output and error for string writers. The test then logs and compares both the
 * printed text and the GetLogContext copy. Dispose turns PrintLog back on and restores the
 * console.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// One class: NDebug's kept messages, PrintLog and the console are shared by the whole process.
public class NDebugTests : IDisposable
{
	/// <summary>
	/// Saved so Dispose can hand the real writers back; otherwise later tests and the runner would
	/// write into a discarded StringWriter.
	/// </summary>
	private readonly TextWriter stdout = Console.Out, stderr = Console.Error;
	private readonly StringWriter output = new StringWriter(), errors = new StringWriter();

	public NDebugTests()
	{
		// Draining before the redirect clears entries left by earlier tests, so each assertion on
		// GetLogContext sees only its own messages.
		NDebug.GetLogContext();
		Console.SetOut(output);
		Console.SetError(errors);
	}

	public void Dispose()
	{
		// PrintLog is static, so a test that turns it off would silence every later one.
		NDebug.PrintLog = true;
		Console.SetOut(stdout);
		Console.SetError(stderr);
	}

	[Fact]
	public void LogPrintsAndKeeps()
	{
		NDebug.Log(42);
		Assert.Equal("42\n", output.ToString());
		// Each kept entry is the message followed by two newlines, so 42 is kept as 42, newline,
		// newline.
		Assert.Equal("42\n\n", NDebug.GetLogContext());
	}

	[Fact]
	public void LogErrorPrintsOnErrorAndKeeps()
	{
		NDebug.LogError("bad");
		Assert.Equal("", output.ToString());
		Assert.Equal("bad\n", errors.ToString());
		Assert.Equal("bad\n\n", NDebug.GetLogContext());
	}

	[Fact]
	public void LogWaringPrintsAndKeepsNothing()
	{
		NDebug.LogWaring("careful");
		Assert.Equal("Warning: careful\n", output.ToString());
		Assert.Equal("", NDebug.GetLogContext());
	}

	[Fact]
	public void ColourLogsPrintTaggedAndKeepPlain()
	{
		NDebug.LogOrange("o");
		NDebug.LogGreen("g");
		NDebug.LogBlue("b");
		NDebug.LogDarkBlue("d");
		Assert.Equal("<color=#FF5B0F>o</color>\n<color=#13FF00FF>g</color>\n<color=#09F7F7>b</color>\n<color=#3001EAFF>d</color>\n", output.ToString());
		Assert.Equal("o\n\ng\n\nb\n\nd\n\n", NDebug.GetLogContext());
	}

	[Fact]
	public void PrintLogOffPrintsNothingButKeeps()
	{
		NDebug.PrintLog = false;
		NDebug.Log("a");
		NDebug.LogError("b");
		NDebug.LogWaring("c");
		NDebug.LogBlue("d");
		Assert.Equal("", output.ToString() + errors.ToString());
		Assert.Equal("a\n\nb\n\nd\n\n", NDebug.GetLogContext());
	}

	[Fact]
	public void GetLogContextReturnsOldestFirstAndDrains()
	{
		NDebug.Log("first");
		NDebug.Log("second");
		Assert.Equal("first\n\nsecond\n\n", NDebug.GetLogContext());
		NDebug.Log("third");
		Assert.Equal("third\n\n", NDebug.GetLogContext());
	}

	[Fact]
	public void LongMessagesAreCutTo512OnConsoleAndInCopy()
	{
		string text = new string('x', 600), cut = text.Substring(0, 512);
		NDebug.Log(text);
		NDebug.LogError(text);
		NDebug.LogGreen(text);
		Assert.Equal(cut + "\n<color=#13FF00FF>" + cut + "</color>\n", output.ToString());
		Assert.Equal(cut + "\n", errors.ToString());
		Assert.Equal(cut + "\n\n" + cut + "\n\n" + cut + "\n\n", NDebug.GetLogContext());
	}

	[Fact]
	public void OnlyTheNewest11AreKept()
	{
		for (int i = 0; i < 13; i++)
		{
			NDebug.Log(i);
		}
		// Thirteen messages, 0 to 12, leave only 2 to 12: the two oldest are dropped.
		Assert.Equal(string.Concat(Enumerable.Range(2, 11).Select(i => i + "\n\n")), NDebug.GetLogContext());
	}

	[Fact]
	public void NullLogPrintsNullWithPrintLogOffAndKeepsNothing()
	{
		NDebug.PrintLog = false;
		NDebug.Log(null);
		Assert.Equal("null\n", output.ToString());
		Assert.Equal("", NDebug.GetLogContext());
	}
}
