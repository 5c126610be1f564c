// Part of the Facebook and MAPI stand-ins: the folder where they leave what would have been sent.
using System;
using System.IO;

public static class Outbox
{
	/// <summary>ELVOTOR_OUTBOX, or "outbox" in the temporary folder.</summary>
	public static string Folder =>
		Environment.GetEnvironmentVariable("ELVOTOR_OUTBOX") ?? Path.Combine(Path.GetTempPath(), "outbox");

	/// <summary>Writes NAME.txt (header, blank line, text) and NAME.png when a picture is given; returns NAME.</summary>
	public static string Write(string kind, string header, string text, string imagePath)
	{
		Directory.CreateDirectory(Folder);
		string id = kind + "_" + DateTime.Now.Ticks;
		File.WriteAllText(Path.Combine(Folder, id + ".txt"), header + "\n\n" + text);
		if (imagePath != null)
		{
			File.Copy(imagePath, Path.Combine(Folder, id + Path.GetExtension(imagePath)), true);
		}
		return id;
	}
}
