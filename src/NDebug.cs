using System.Collections.Generic;
using System.Text;
using UnityEngine;
public class NDebug
{
    /// <summary>
    /// Holds the latest truncated messages, at most eleven, because UpdateQueue trims only while
    /// more than ten are stored.
    /// </summary>
    private static Queue<string> queueLogContext = new Queue<string>();

	/// <summary>
	/// Drains the queue, so a second call right after returns an empty string; entries come out
	/// oldest first, each followed by a blank line.
	/// </summary>
	public static string GetLogContext()
	{
		StringBuilder sb = new StringBuilder();
		while (queueLogContext.Count > 0)
		{
			sb.Append(queueLogContext.Dequeue());
			sb.Append("\n\n");
		}
		string text = sb.ToString();
		// The 6000-character cap keeps the start of the text, so the newest entries are the ones
		// cut off.
		if (text.Length > 6000)
		{
			text = text.Substring(0, 6000);
		}
		return text;
	}

	private static void UpdateQueue(string log)
	{
		// With ten stored, the new entry makes eleven; with eleven, the oldest is dropped first.
		if (queueLogContext.Count > 10)
		{
			queueLogContext.Dequeue();
		}
		queueLogContext.Enqueue(log);
	}

	/// <summary>
	/// Gates only console output; the queue is still filled when this is false.
	/// </summary>
	public static bool PrintLog = true;

	public static void Log(object txt)
	{
		// A null message is printed as "null" but never queued.
		if (txt == null)
		{
			Debug.Log("null");
			return;
		}
		string str = txt.ToString();
		if (str.Length > 512)
		{
			str = str.Substring(0, 512);
		}
		UpdateQueue(str);
		if (PrintLog)
		{
			if (txt.ToString().Length < 512)
			{
				Debug.Log(txt);
			}
			else
			{
				Debug.Log(txt.ToString().Substring(0, 512));
			}
		}
	}

	public static void LogError(object txt)
	{
		string str = txt.ToString();
		if (str.Length > 512)
		{
			str = str.Substring(0, 512);
		}
		UpdateQueue(str);
		if (PrintLog)
		{
			Debug.LogError(str);
		}
	}

	/// <summary>
	/// Warnings skip truncation and the queue, so GetLogContext never includes them.
	/// </summary>
	public static void LogWaring(object txt)
	{
		if (PrintLog)
		{
			Debug.LogWarning(txt);
		}
	}

	public static void LogOrange(object txt)
	{
		string str = txt.ToString();
		if (str.Length > 512)
		{
			str = str.Substring(0, 512);
		}
		UpdateQueue(str);
		if (PrintLog)
		{
			// Unity console rich-text tags colour the truncated text; the queued copy stays
			// untagged.
			Debug.Log("<color=#FF5B0F>" + str + "</color>");
		}
	}

	public static void LogGreen(object txt)
	{
		string str = txt.ToString();
		if (str.Length > 512)
		{
			str = str.Substring(0, 512);
		}
		UpdateQueue(str);
		if (PrintLog)
		{
			Debug.Log("<color=#13FF00FF>" + str + "</color>");
		}
	}

	public static void LogBlue(object txt)
	{
		string str = txt.ToString();
		if (str.Length > 512)
		{
			str = str.Substring(0, 512);
		}
		UpdateQueue(str);
		if (PrintLog)
		{
			Debug.Log("<color=#09F7F7>" + str + "</color>");
		}
	}

	public static void LogDarkBlue(object txt)
	{
		string str = txt.ToString();
		if (str.Length > 512)
		{
			str = str.Substring(0, 512);
		}
		UpdateQueue(str);
		if (PrintLog)
		{
			Debug.Log("<color=#3001EAFF>" + str + "</color>");
		}
	}
}
